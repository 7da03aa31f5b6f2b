/*
 * Shows the CantCrossBridge window when a Player-tagged collider enters the trigger;
 * OkAndCloaseWindow hides it again.
 */
using UnityEngine;

public class Bridge : MonoBehaviour
{
    public GameObject CantCrossBridge;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            CantCrossBridge.SetActive(true);
        }
    }
    public void OkAndCloaseWindow()
    {
        CantCrossBridge.SetActive(false);
    }
}
