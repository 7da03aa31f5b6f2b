/*
 * Finishes the raft step. It calls RaftCreating on the InteractPickup found in Awake, then hides
 * the hand and loading objects and both raft objects held by GameStateManager.
 */
using UnityEngine;
/*
 * This script is same as Hut script but a bit changed.
 */
public class RaftEnableItem : MonoBehaviour
{
    #region Vars

    public InteractPickup InteractPickUpObj;
    public GameObject handToDisable;
    public GameObject loading;

    #endregion

    #region Funcs
    private void Awake()
    {
        // Found in Awake, which replaces any value set in the Inspector.
        InteractPickUpObj = FindObjectOfType<InteractPickup>();
    }
    public void ActivateCurrentObjective()
    {
        InteractPickUpObj.RaftCreating();
        handToDisable.SetActive(false);
        loading.SetActive(false);
        GameStateManager.ManagerInstance.RaftAnimated.SetActive(false);
        GameStateManager.ManagerInstance.RaftPartbyPart.SetActive(false);
    }
    #endregion

}
