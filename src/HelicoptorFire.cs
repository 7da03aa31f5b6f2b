using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/*
 * This script is for in day to fire obstacle arrives and player will have to remove it in order to let him reach the boundry
 */
public class HelicoptorFire : MonoBehaviour
{
    #region Vars
    public GameObject Fire;
    public ParticleSystem fire; public ParticleSystem smoke;
    public ParticleSystem fire1; public ParticleSystem smoke1;
    public ParticleSystem smoke2;
    #endregion

    #region Funcs
    private void Start()
    {
        if (!PlayerPrefs.HasKey("Heli"))//saves the prefs
        {
            PlayerPrefs.SetInt("Heli", 0);
        }
        if(PlayerPrefs.GetInt("Heli")==0)//if player never removed it will play fire
        {
            Fire.SetActive(true);
            StartCoroutine(DisableFire());
        }
    }
    IEnumerator DisableFire()
    {
        PlayerPrefs.SetInt("Heli", 1);
        yield return new WaitForSeconds(30.5f);
        //stops all the particles after completing 30 sec
        fire.Stop();
        smoke.Stop();
        fire1.Stop();
        smoke1.Stop();
        smoke2.Stop();
    }
    #endregion
}
