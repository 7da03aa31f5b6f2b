/*
 * Shows NewHandFence while a Player-tagged collider is inside the trigger. On entry it also sets
 * InteractPickup.PickUpInstanceForFence to the InteractPickup on this object's parent.
 */
using UnityEngine;

public class newHandActieFence : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHandFence.SetActive(true);
            InteractPickup.PickUpInstanceForFence = transform.parent.GetComponent<InteractPickup>();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHandFence.SetActive(false);
        }
    }
}
