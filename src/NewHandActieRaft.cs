/*
 * Shows GameStateManager's NewHandRaft object while a Player-tagged collider is inside this
 * trigger, and hides it again when that collider leaves.
 */
using UnityEngine;

public class NewHandActieRaft : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHandRaft.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHandRaft.SetActive(false);
        }
    }
}
