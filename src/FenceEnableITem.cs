/*
 * Finishes one fence-building step. It calls the fence pointer on the scene's InteractPickup,
 * hides the hand and loading objects, hides the fence pointer for the current spawn slot, and
 * destroys the spawned fence animation object.
 */
using UnityEngine;
/*
 * This script is same as Hut script but a bit changed.
 */
public class FenceEnableITem : MonoBehaviour
{
    #region Vars

    public InteractPickup InteractPickUpObj;
    public GameObject handToDisable;
    public GameObject loading;
    private int activatednumber;
    #endregion


    #region Funcs
    private void Start()
    {
        activatednumber = 0;
    }
    private void Awake()
    {
        InteractPickUpObj = FindObjectOfType<InteractPickup>();
    }
    public void ActivateCurrentObjective()
    {
        InteractPickUpObj.HutFencePointer();
        handToDisable.SetActive(false);
        loading.SetActive(false);
        // spawnPosition counts from 1 here, so a spawnPosition of 3 hides element 2.
        GameStateManager.ManagerInstance.AllPartsOfFencePointer[GameStateManager.ManagerInstance.spawnPosition - 1].SetActive(false);
        activatednumber++;
        Destroy(GameStateManager.ManagerInstance.FenceAnimationInstantiatedGameObject);
    }
    #endregion
}
