/*
 * Drives one button in the level-selection grid. When enabled and again at Start, it reads this
 * level's lock, completion, best time and star count from PrefsManager and shows either a lock,
 * the best time with earned stars, or hidden stars with a dashed time. A click stores the level
 * number and loads the Gameplay scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	public int levelNo;
	public Text levelTxt;
	public GameObject levelLock;
	[HideInInspector]
	public Button levelButton;
	public GameObject starPanel;
	public GameObject[] star;
	public Text levelTimeText;

	void Awake ()
	{
		// Cached in Awake because OnEnable runs right after Awake and already sets interactable on
		// it.
		levelButton = gameObject.GetComponent<Button>();
	}

	void OnEnable()
	{
		// Any status other than unLocked counts as locked and disables the button.
		if (PrefsManager.getCurrentLevelStatus (levelNo) != PrefsManager.unLocked) {	//if level is locked
			levelLock.SetActive (true);
			levelButton.interactable = false;
		}else{
			levelLock.SetActive(false);	//open it
			levelButton.interactable = true;
			if (PrefsManager.getLevelCompleteStatus (levelNo) == PrefsManager.completed) {	//and if level is complete already
				levelTimeText.text = PrefsManager.getLevelBestTime (levelNo) + " sec";
				starPanel.SetActive(true);
				// Stars are all switched off first, so none left on from an earlier enable
				// survive.
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive(false);
				}
				// Switches on the first N stars, e.g. 2 saved stars lights star[0] and star[1];
				// star must hold at least that many entries.
				for (int i = 0; i < PrefsManager.getLevelsStars(levelNo); i++) {
					star[i].SetActive(true);
				}
			}else{
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive(false);
				}
				levelTimeText.text = "--:--";
			}
		}
	}

	void Start ()
	{
		// levelNo is zero-based, so level 0 is labelled 1.
		levelTxt.text = (levelNo + 1) + "";
		if(PrefsManager.getCurrentLevelStatus(levelNo) != PrefsManager.unLocked){	//if level is locked
			levelLock.SetActive(true);
			levelButton.interactable = false;
		}else{
			levelLock.SetActive(false);	//open it
			levelButton.interactable = true;
			if (PrefsManager.getLevelCompleteStatus (levelNo) == PrefsManager.completed) {	//and if level is complete already
				levelTimeText.text = PrefsManager.getLevelBestTime (levelNo) + " sec";
				starPanel.SetActive(true);
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive(false);
				}
				for (int i = 0; i < PrefsManager.getLevelsStars(levelNo); i++) {
					star[i].SetActive(true);
				}
			}else{
				for (int i = 0; i < star.Length; i++) {
					star [i].SetActive(false);
				}
				levelTimeText.text = "--:--";
			}
		}
	}
	public void loadLevel() {
		PrefsManager.setCurrentLevel(levelNo);
		SceneManager.LoadSceneAsync("Gameplay");
	}
}
