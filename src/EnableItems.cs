using UnityEngine;
/*
 * This Script contain all the required objects for Player to Craft the next part of HUT.
 */
public class EnableItems : MonoBehaviour
{
    #region Vars

    public InteractPickup InteractPickUpObj;
    public GameObject handToDisable;
    public GameObject loading;

    #endregion

    #region Funcs
    private void Awake()
    {
        //finds the pickup handler in the scene
        InteractPickUpObj = FindObjectOfType<InteractPickup>();
    }
    public void ActivateCurrentObjective()
    {
        //once its completed it will activate the objects
        InteractPickUpObj.HutPointerHutEnabler();
        handToDisable.SetActive(false);
        loading.SetActive(false);
        GameStateManager.ManagerInstance.HutAnimation.SetActive(false);
    }
    #endregion

}
