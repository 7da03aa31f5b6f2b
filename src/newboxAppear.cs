using UnityEngine;

public class newboxAppear : MonoBehaviour
{
    public GameObject NewBox;
    /// <summary>
    /// When an object tagged "HangingBox" enters this trigger, NewBox is activated and the entering
    /// object destroyed.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "HangingBox")
        {
            NewBox.SetActive(true);
            Destroy(other.gameObject);
        }
    }
}
