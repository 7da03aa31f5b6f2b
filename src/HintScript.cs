using UnityEngine;
using UnityEngine.UI;
/*
 * This script is dedicated to provide hints to player 
 * *******************
 * SCRIPT WORKING
 * entities will be in array under array Task which carries name of item, all the objects, and its material index, all gameobject i.e particle which will appear
 * Clicking on the hint button it will first check the hint balance and if he has balance left it will run through all objects highlighting it with materials.
 * 
 */
public class HintScript : MonoBehaviour
{
    //DECLARING VARIABLES
    #region Vars

    public GameObject hintBtn;
    public GameObject InAppDialog;
    public Material[] allOrignalMaterial; //All the original materials
    public Material[] allOutlinedMaterial; //All the materials font highlighting
    public Text HintsText; //Hints text object
    public int Hints
    {
        //set and gets for hints
        get { return PlayerPrefs.GetInt("Hints", 99999999); }
        set
        {
            PlayerPrefs.SetInt("Hints", value);
            HintsText.text = "" + Hints;
        }
    }
    #endregion

    #region Tasks for every gameobject-material and particle
    public Task[] GameTasks;
    int numberoftask;

    bool highlight = true; //highlighting material
    bool hintHidden = true;


    [System.Serializable]
    public class Task//custom Task class to make seperate tasks and carry around
    {
        public string TaskName;
        public GameObject[] Objects;
        public int[] MaterialIndex;
        public GameObject[] ParticleObject; //All the gameobject like as arrow showing the player where to go
    }
    #endregion

    //FUNCTS
    #region Funcs
    void Start()
    {
        //Check what was the last hints left
        Hints = Hints;
    }
    public void SetHint(bool status, int taskIndex)
    {

        //finding whole class
        Task task = GameTasks[taskIndex];
        //if task was NOT NULL
        if (task != null)
        {
            //enabling or disabling particles
            foreach (GameObject obj in task.ParticleObject)
                if (obj) obj.SetActive(status);

            if (task.Objects != null)//matherials highlighter
            {
                for (int i = 0; i < task.Objects.Length; i++)
                {
                    if (task.Objects[i] != null)
                    {
                        if (!status)//if false set orignal materials ie not highlighted
                        {
                            task.Objects[i].GetComponent<Renderer>().material = allOrignalMaterial[task.MaterialIndex[i]];
                        }
                        else//if true set outlined materials ie highlighted
                        {
                            task.Objects[i].GetComponent<Renderer>().material = allOutlinedMaterial[task.MaterialIndex[i]];
                        }
                    }
                }
            }
        }

    }
    //Connects onclick event to btn
    // if it sees the hints counts more that 0 it will highlight all the materials in scene one by one, 
    //if it sees the hints count as 0 it will pop up Iapp purchase dialog
    public void HintEnabler()
    {
        if (Hints > 0)
        {
            if (PlayerPrefs.GetInt("HutObjectives") == 0)
            {
                numberoftask = 0;
            }
            if (PlayerPrefs.GetInt("HutObjectives") == 1)
            {
                numberoftask = 1;
            }
            if (PlayerPrefs.GetInt("FireObjectives") == 1)
            {
                numberoftask = 2;
            }
            if (PlayerPrefs.GetInt("BoundryObjectives") == 1)
            {
                numberoftask = 3;
            }
            //enable
            Debug.Log(highlight);
            SetHint(highlight, numberoftask);
            if (hintHidden)//if hintHidden is set the highlight gets onscreen presence
            {
                hintHidden = false;
                Invoke("ResetEverything", 40);
                hintBtn.SetActive(false);
                highlight = false;
            }
            else //otherwise it makes the presence  of materials back to normal NOT highlighted
            {
                hintHidden = true;
                hintBtn.SetActive(true);
                highlight = true;
                Hints--;
            }
        }
        else
        {
            //show dialog for watching new AD

            InAppDialog.SetActive(true);
            hintBtn.SetActive(true);

        }
    }
    void ResetEverything()
    {
        HintEnabler(); //Reset the entire Hint System
    }
    public void Resume()
    {
        InAppDialog.SetActive(false); //Close InApp Panel
    }
    public void RewardedVideo(string _rewarded)
    {
        if (AddsManager.Instance.ShowRewardedAd("FreeHints", 2))//Watch rewarded AD and get 2 Hints
        {
            InAppDialog.SetActive(false);
        }
    }
    //InApp billing for unlimited hints and special pack.
    public void Unlimited(string _unlimited)
    {
        AddsManager.Instance.InappPurchase(_unlimited);
        InAppDialog.SetActive(false);
    }

    public void SpeacialPack(string _Sp)
    {
        AddsManager.Instance.InappPurchase(_Sp);
        InAppDialog.SetActive(false);
    }
    #endregion


}
