/*
 * Chooses the day or night sound and the sea material at Start from saved objective flags, and
 * leaves the scene's setup unchanged if neither flag is 1. The static SoundInstance holds
 * whichever soundManager FindObjectOfType returns.
 */
using UnityEngine;

public class soundManager : MonoBehaviour
{
    #region Vars
    public GameObject DaySound;
    public GameObject NightSound;
    public Material dayMaterial;
    public Material NighMaterial;
    public GameObject Sea;
    public static soundManager SoundInstance;
    #endregion


    #region Funcs
    private void Awake()
    {
        SoundInstance = FindObjectOfType<soundManager>();
    }

    public void Start()
    {
        if(PlayerPrefs.GetInt("FireObjectives") == 1)
        {
            DaySound.SetActive(false);
            NightSound.SetActive(true);
            Sea.GetComponent<MeshRenderer>().material = NighMaterial;
        }

        // This is checked after FireObjectives, so when both flags are 1 the day sound and day
        // material are used.
        if(PlayerPrefs.GetInt("BoundryObjectives") == 1)
        {
            DaySound.SetActive(true);
            NightSound.SetActive(false);
            Sea.GetComponent<MeshRenderer>().material = dayMaterial;

        }
    }
    #endregion
}
