/*
 * Shows the findPlanks window on the first Player-tagged trigger entry only, and remembers that in
 * the saved FindPlanks key.
 */
using UnityEngine;

public class CrossBridge : MonoBehaviour {
    #region Vars

    public GameObject findPlanks;

    #endregion

    #region Funcs
    private void Start()
    {

        //PlayerPrefs for save progress
            if (!PlayerPrefs.HasKey("FindPlanks"))
            {
                PlayerPrefs.SetInt("FindPlanks", 0);
            }
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player"  && PlayerPrefs.GetInt("FindPlanks") == 0)
        {
            // The key is set to 1 before the window opens, so later entries skip it, even in later
            // sessions.
            PlayerPrefs.SetInt("FindPlanks", 1);
            findPlanks.SetActive(true);

        }
    }
    public void OkAndCloaseWindow()
    {
        findPlanks.SetActive(false);
    }

    #endregion


}
