/*
 * Keeps the island's build progress as public counters and objects, and shows each stage's pointer
 * or finished object when that stage's method is called. Awake stores the scene's GameStateManager
 * in the static ManagerInstance. Start restores the hut, fire and fence from the PlayerPrefs keys
 * that HutItemsCompleteEnabled, FireGrassItemsComplete and CreateFence write. It then applies a
 * Day or Night preset, looked up by ColorName in LightsPerLevel.instanceOfLight._colors. Finishing
 * the fire switches the lights to Night, and finishing the fence switches them back to Day.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the island's build progress: the counters and labels that InteractPickup raises, the
/// hold-to-build objects, and the objects that each stage shows when its items are in or it is built.
/// </summary>
public class GameStateManager : MonoBehaviour
{
    #region Vars
    public static GameStateManager ManagerInstance;

    public GameObject OldHand;
    public GameObject NewHand;
    public GameObject NewHandRaft;
    public GameObject NewHandFence;

    public int _currentPlanks, _currentGrass, _currentFireGrass, _currentFencePlanks;
    public int _currentPlanksForRaft, _currentClothForRaft, _currentRopeForRaft, _currentBottleForRaft;
    public int _currentCoconutForRaft, _currentAppleForRaft, _currentChickenForRaft;
    public int _bridgeComponents;

    public Text CurrentPlanks, CurrentGrass, CurrentFireGrass, CurrentPlanksForFence;
    public Text CurrentPlanksForRaft, CurrentClothForRaft, CurrentRopeForRaft, CurrentBottleForRaft;
    public Text CurrentCoconutForRaft, CurrentAppleForRaft, CurrentChickenForRaft;

    //hold to build the hut
    public GameObject Loading;
    public GameObject Filler;
    public GameObject HutAnimation;

    //hold to build the fence, one part for every two planks
    public GameObject LoadingFence;
    public GameObject FillerFence;
    public GameObject FenceAnimated;
    public GameObject[] FenceParts;
    public GameObject[] AllPartsOfFencePointer;
    public int spawnPosition;
    public GameObject FenceAnimationInstantiatedGameObject;

    //hold to build the raft
    public GameObject LoadingRaft;
    public GameObject FillerRaft;
    public GameObject RaftAnimated;
    public GameObject RaftPartbyPart;

    public Text PickUpGunText;

    //what each stage shows
    public GameObject HutPointerObject, HutObject;
    public GameObject FirePointerObject, FireObject;
    public GameObject RaftPointerObject, RaftObject;
    public GameObject BridgePointerObject, BridgeObject;
    public GameObject StartCam, Player;
    #endregion

    #region Funcs
    private void Awake()
    {
        // FindObjectOfType returns one instance; with the single GameStateManager that Gameplay
        // builds, that instance is this one.
        ManagerInstance = FindObjectOfType<GameStateManager>();
    }

    private void Start()
    {
        //objectives saved in an earlier run
        string lights = "Day";
        if (PlayerPrefs.GetInt("HutObjectives") == 1)
        {
            HutObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("FireObjectives") == 1)
        {
            FireObject.SetActive(true);
            lights = "Night";
        }
        if (PlayerPrefs.GetInt("BoundryObjectives") == 1)
        {
            foreach (GameObject part in FenceParts)
            {
                part.SetActive(true);
            }
            lights = "Day";
        }
        // LightsPerLevel.instanceOfLight must already be set when this Start runs.
        LightsPerLevel.instanceOfLight.changelightYolo(Preset(lights));
    }

    LightsPerLevel.Colors Preset(string colorName)
    {
        // If no preset has that name, Array.Find returns the default value.
        return System.Array.Find(LightsPerLevel.instanceOfLight._colors, c => c.ColorName == colorName);
    }

    public void HutItemsComplete()
    {
        HutPointerObject.SetActive(true);
    }

    public void HutItemsCompleteEnabled()
    {
        HutPointerObject.SetActive(false);
        HutObject.SetActive(true);
        PlayerPrefs.SetInt("HutObjectives", 1);
    }

    public void FireItemsComplete()
    {
        FirePointerObject.SetActive(true);
    }

    public void FireGrassItemsComplete()
    {
        FirePointerObject.SetActive(false);
        FireObject.SetActive(true);
        PlayerPrefs.SetInt("FireObjectives", 1);
        soundManager.SoundInstance.Start();
        LightsPerLevel.instanceOfLight.changelight(Preset("Night"));
    }

    public void PartOfFence()
    {
        // This uses integer division: 2 planks show pointer 0, 3 planks also show pointer 0, and
        // 38 show pointer 18, the last of 19. The count must be at least 2.
        AllPartsOfFencePointer[_currentFencePlanks / 2 - 1].SetActive(true);
    }

    public void CreateFence()
    {
        // spawnPosition counts the parts already built. In Gameplay the 19th call fills the last
        // part, saves BoundryObjectives and turns the lights to Day; a further call would index
        // past the array.
        FenceParts[spawnPosition].SetActive(true);
        spawnPosition++;
        if (spawnPosition == FenceParts.Length)
        {
            PlayerPrefs.SetInt("BoundryObjectives", 1);
            soundManager.SoundInstance.Start();
            LightsPerLevel.instanceOfLight.changelight(Preset("Day"));
        }
    }

    public void RaftPointer()
    {
        RaftPointerObject.SetActive(true);
    }

    public void CreateRaft()
    {
        RaftPointerObject.SetActive(false);
        RaftObject.SetActive(true);
    }

    public void BridgePointer()
    {
        BridgePointerObject.SetActive(true);
    }

    public void Bridgecomplete()
    {
        BridgePointerObject.SetActive(false);
        BridgeObject.SetActive(true);
    }

    public void removePickUpText()
    {
        // Invoke finds HidePickUpText by name after 3 seconds, so renaming that method means
        // changing this string too.
        Invoke("HidePickUpText", 3);
    }

    void HidePickUpText()
    {
        PickUpGunText.gameObject.SetActive(false);
    }

    //end of the intro camera's animation
    public void PlayStartAgain()
    {
        StartCam.SetActive(false);
        Player.SetActive(true);
    }
    #endregion
}
