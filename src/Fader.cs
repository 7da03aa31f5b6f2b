/*
 * Pauses this object's Animator when FaderFunc is called, turns it back on 3.5 seconds later, and
 * then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fader : MonoBehaviour
{
    #region Funcs
    public void FaderFunc()
    {
        //stop animation
        gameObject.GetComponent<Animator>().enabled = false;
        Debug.Log("StartOfAnim");
        StartCoroutine(Fadein());
    }
    IEnumerator Fadein()
    {
        // start animation again
        yield return new WaitForSeconds(3.5f);
        GetComponent<Animator>().enabled = true;
        Debug.Log("EndOfAnim");
        // The object is removed 8.5 seconds after FaderFunc: 3.5 seconds of waiting plus this
        // 5-second delay.
        Destroy(gameObject, 5f);
    }
    #endregion
}
