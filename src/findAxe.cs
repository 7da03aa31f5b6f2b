/*
 * Shows the axefind window on the first Player-tagged trigger entry after the scene starts;
 * OkAndCloaseWindow hides it.
 */
using UnityEngine;


public class findAxe : MonoBehaviour
{
    #region Vars
    public GameObject axefind;
    #endregion

    #region Funcs
    private void Start()
    {
        // Reset on every Start, so each scene load lets the window show once again.
        PlayerPrefs.SetInt("FindAxe", 0);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" &&  PlayerPrefs.GetInt("FindAxe") == 0)
        {
            PlayerPrefs.SetInt("FindAxe", 1);
            axefind.SetActive(true);

        }
    }
    public void OkAndCloaseWindow()
    {
        axefind.SetActive(false);
    }
    #endregion
}
