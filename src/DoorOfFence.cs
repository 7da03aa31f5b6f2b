/*
 * Turns on the door's Animator to open or close it, and the magic coroutine turns it off again
 * 0.95 seconds later. The static DoorFenceInstance holds whichever DoorOfFence FindObjectOfType
 * returns, which gives other scripts one shared handle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorOfFence : MonoBehaviour
{
    public GameObject DoorAnim;
    public static DoorOfFence DoorFenceInstance;
    public bool StartAnimBool;


    void Awake()
    {
        DoorFenceInstance = FindObjectOfType<DoorOfFence>();
        StartAnimBool = false;
    }
    public void OpenDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = true;
        StartCoroutine(magic());
    }

    public void CloseDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = false;
        StartCoroutine(magic());
    }
    public void AgainOpenDoor()
    {

        
    }

    /// <summary>
    /// Both branches disable the Animator and differ only in flipping StartAnimBool, so the flag
    /// ends false after OpenDoor and true after CloseDoor.
    /// </summary>
    IEnumerator magic()
    {
        yield return new WaitForSeconds(0.95f);
        if (StartAnimBool)
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = false;
        }

        else
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = true;
        }//to stop door being animated when boolean has changed

    }
}
