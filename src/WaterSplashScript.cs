/*
 * Keeps the splash object active only while a Player-tagged collider is inside this trigger,
 * turning it on when the collider enters and off when it leaves.
 */
using UnityEngine;

public class WaterSplashScript : MonoBehaviour
{
    #region Vars
    public GameObject splash;
    #endregion

    #region Funcs
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            splash.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            splash.SetActive(false);
        }
    }
    #endregion
}
