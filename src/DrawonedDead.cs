using UnityEngine;
/*
 *This makes when player reaches the water level it shows the its animated death 
 */
public class DrawonedDead : MonoBehaviour
{
    public GameObject DeathAnimObj;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            DeathAnimObj.SetActive(true);
        }
    }
}
