/*
 * Shows GameStateManager's NewHand object while a Player-tagged collider is inside this trigger,
 * and hides it again when that collider leaves.
 */
using UnityEngine;

public class newHandActieHut : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHand.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameStateManager.ManagerInstance.NewHand.SetActive(false);
        }
    }
}
