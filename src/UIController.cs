/*
 * In-level HUD and dialog controller. Update copies wave, enemy, health, ammo, headshot, time and
 * star values from LevelsController, FPSPlayer and PlayerWeapons onto the UI every frame. Button
 * handlers pause and resume through Time.timeScale, revive after a rewarded ad, and reload the
 * "Gameplay" or "Main" scene. LevelComplete turns the level's results into cash, best time and
 * stars through PrefsManager, then shows the results dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour {

	public GameObject[] EnemyHeathBar;
	public GameObject pickupButton;
	public GameObject pauseDialog;

	public Image playerHealth;
	public Text ammoText;

	public Text startLevelText;
		
	public Text hudWaveText;
	public Text hudHeadshotText;
	public Text hudEnemyText;
	public Text hudTimeText;
	public GameObject[] hudLevelStar;

	public Text gameOverMessage;
	public GameObject gameOverDialog;

	public GameObject levelCompleteDialog;
	public Text CashText;
	public Text headshotText;
	public Text usedTimeText;
	public Text cameraText;
	public Text meatText;
	public Text trapText;
	public GameObject[] playerLevelStar;

	public GameObject loading;

	[HideInInspector]
	public int timeUsedBeforeVideo;
	[HideInInspector]
	public int bulletUsedBeforeVideo;

	public GameObject levelsStartDialog;
	public LevelsController _levelController;
	public FPSPlayer player;
	public PlayerWeapons playerWeapon;
	public GameObject ObjectivesPanel;
	private static UIController instence;

	private float currenthealth;
	/// <summary>
	/// Returns the cached instance, searching the scene only when none is set; Awake also assigns
	/// it.
	/// </summary>
	public static UIController Instence{
		get{
			if (!instence) {
				instence = UnityEngine.Object.FindObjectOfType<UIController>();
			}
			return instence;
		}
		set{
			instence = value;
		}
	}

	void Awake () {
		// Resume
		Time.timeScale = 1;
		instence = gameObject.GetComponent<UIController>();
		// Hit points at load; Update compares against this to notice the first time the player
		// takes damage.
		currenthealth =  player.hitPoints;
	}
	void Update () {
		hudWaveText.text = _levelController.levelsWave+1 +"";
		hudEnemyText.text = _levelController.wavesEnemy +"";
	    // Fill is hit points divided by 100, so 100 hit points show a full bar.
	    playerHealth.fillAmount = player.hitPoints/100;
			
		ammoText.text = playerWeapon.CurrentWeaponBehaviorComponent.bulletsLeft +"/"+ playerWeapon.CurrentWeaponBehaviorComponent.ammo;
		
		// Once the player has lost health and both the "CheckGun" and "Shotgun" ints are 0, the
		// pickup hint is shown; "CheckGun" is then set to 1, so the hint never appears again.
		if(currenthealth > player.hitPoints)
		{
			
if(PlayerPrefs.GetInt("CheckGun")==0&&PlayerPrefs.GetInt("Shotgun")==0)
			{
			GameStateManager.ManagerInstance.PickUpGunText.gameObject.SetActive(true);
			GameStateManager.ManagerInstance.removePickUpText();
			}
			PlayerPrefs.SetInt("CheckGun",1);
		}
		// Shows headshots still needed, never below zero: 5 required and 2 done shows "3", while 6
		// done shows "0".
		if(_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot > 0)
		{
			hudHeadshotText.text = (_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot).ToString ();
		}
		else
		{
			hudHeadshotText.text = "0";
		}

		hudTimeText.text = _levelController.levelsTime.ToString ();

		// All HUD stars are hidden, then the first levelsStar are shown; levelsStar must not
		// exceed hudLevelStar.Length.
		for(int i = 0; i < hudLevelStar.Length; i++)
		{
			hudLevelStar[i].SetActive(false);
		}

		for(int i = 0; i < _levelController.levelsStar; i++)
		{
			hudLevelStar[i].SetActive(true);
		}
	}

	public void showStartLevel(string message){
		startLevelText.text = message;
	}

	//Display On the start levels Dialog
	public void OnCLickLevelStart() {
		levelsStartDialog.SetActive(false);
		// Starts the clock that matches the level mode: counting up for FreeTime, counting down
		// for TimeTrial.
		if (_levelController.currentLevel.mode == LevelMode.FreeTime) {
			_levelController.CountLevelsTime();
		} else if (_levelController.currentLevel.mode == LevelMode.TimeTrial) {
			_levelController.levelsCountDownTime();
		}

	}

	//call On PAuse Button 
	public void OnCLickPause (){
		pauseDialog.SetActive(true);

		if(AddsManager.Instance)
			AddsManager.Instance.Pause();
		// Freezing time also stops the game's scaled timers until OnCLickUnPause sets the scale
		// back to 1.
		timeZero();
	}
	public void OnCLickObjective()
	{
		ObjectivesPanel.SetActive(true);
	}
	void timeZero()
	{
		Time.timeScale =0;
	}
	public void OnCLickUnPause (){
		Time.timeScale =1;
		pauseDialog.SetActive(false);
	}
	public void OnCLickUnObjectives (){
		Time.timeScale =1;
		ObjectivesPanel.SetActive(false);
	}
	public void OnCLickWatchVideo(){
		// Revives only when ShowRewardedAd returns true.
		if (AddsManager.Instance.ShowRewardedAd("Revive", 1))
			OnVideoComplete();
	}
		public void OnVideoComplete (){
			
		Time.timeScale = 1;
		gameOverDialog.SetActive(false);
		LevelsController .isGameOver = false;

			// A revived player always keeps at least one star.
			if(_levelController.levelsStar <= 0){
				_levelController.levelsStar = 1;
			}

			if (_levelController.currentLevel.mode == LevelMode.FreeTime) {
				_levelController.CountLevelsTime();

			} else if (_levelController.currentLevel.mode == LevelMode.TimeTrial) {

				// Stores the time already spent, then gives the full time back: with levelTime 120
				// and 30 s left, 90 is saved and the countdown restarts at 120.
				timeUsedBeforeVideo = _levelController.currentLevel.levelTime - _levelController.levelsTime;
				_levelController.levelsTime = _levelController.currentLevel.levelTime ;
				_levelController.levelsCountDownTime();
			}

		}
	//Reload the level
	public void OnCLickReplay()
	{
		Time.timeScale =1; 
		loading.SetActive (true);
		SceneManager.LoadSceneAsync ("Gameplay");
	}
	
	//Load the next Level
	public void OnCLickNextLevel()
	{
		Time.timeScale =1; 
		// The next level is unlocked before the current index moves forward, so it is still read
		// as current + 1.
		if(PrefsManager.getCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1) != PrefsManager.unLocked)
		{
			PrefsManager.setCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1,PrefsManager.unLocked);
		}
		PrefsManager.setCurrentLevel (PrefsManager.getCurrentLevel () +1);
			loading.SetActive (true);
		SceneManager.LoadSceneAsync ("Gameplay");
	}
	
	//Load the Main menu
	public void OnCLickHome(){
		Time.timeScale =1; 
		pauseDialog.SetActive(false);
	
			loading.SetActive (true);
		SceneManager.LoadSceneAsync ("Main");
	}

	
	//After the game is over
	public void GameOver(string message){

		gameOverMessage.text = message;
		LevelsController.isGameOver = true;

		gameOverDialog.SetActive(true);

		AddsManager .Instance.GameComplete();
		// The game keeps running for 3 seconds after the dialog appears, then freezes.
		Invoke("timeZero", 3);
	}
	
		//After the level is complete
		public void LevelComplete(){
		
		  // Cash earned is stars times level reward plus per-headshot and per-friendly rewards:
		  // 100*3 + 20*4 + 50*1 = 430, which setTotalCash adds to the saved total.
		  int levelReward = _levelController.levelsReward * _levelController.levelsStar;
  
		  int headShotReward = _levelController.currentLevel.rewardFor1HeadShot * _levelController.levelsHeadshot;

		  int friendlyReward = _levelController.currentLevel.rewardFor1SavedFriendly * _levelController.levelsFriendly;

	     PrefsManager.setTotalCash (levelReward + headShotReward + friendlyReward);
		PrefsManager.setLevelCompleteStatus (PrefsManager.getCurrentLevel (),PrefsManager.completed);

		// In a TimeTrial, used time is time elapsed plus any time before a revive: after the 90 s
		// example above, finishing with 70 s left gives 120 - 70 + 90 = 140.
		int timeUsed = _levelController.currentLevel.mode == LevelMode.TimeTrial ? _levelController.currentLevel.levelTime - _levelController.levelsTime + timeUsedBeforeVideo : _levelController.levelsTime;
		// A stored best time of 0 means no record yet, so the first finish is always saved; after
		// that only a lower time replaces it.
		if(PrefsManager.getLevelBestTime(PrefsManager.getCurrentLevel()) == 0 || PrefsManager.getLevelBestTime(PrefsManager.getCurrentLevel()) > timeUsed){
			PrefsManager .setLevelBestTime(PrefsManager.getCurrentLevel(),timeUsed);
		}

		// Stars are saved only when they beat the stored count, so replaying never lowers them.
		if(PrefsManager.getLevelsStars(PrefsManager.getCurrentLevel()) < _levelController.levelsStar){
			PrefsManager.setLevelsStars(PrefsManager.getCurrentLevel(),_levelController.levelsStar);
		}

		if (_levelController.currentLevel.mode == LevelMode.FreeTime) {

			usedTimeText.text =  _levelController.levelsTime + " sec";


        } else if (_levelController.currentLevel.mode == LevelMode.TimeTrial) {
      
			usedTimeText.text = (_levelController.currentLevel.levelTime-_levelController.levelsTime) + timeUsedBeforeVideo + " sec";


        }
        
		headshotText.text = _levelController.levelsHeadshot.ToString ();
		CashText.text = (levelReward + headShotReward +friendlyReward).ToString ();

		for(int i = 0; i < playerLevelStar.Length; i++)
		{
			playerLevelStar[i].SetActive(false);
		}

		for(int i = 0; i < _levelController.levelsStar; i++)
		{
			playerLevelStar[i].SetActive(true);
		}

		    levelCompleteDialog.SetActive(true);

		AddsManager .Instance.GameComplete();

	}
    
	public void MoreGames(){
		levelCompleteDialog.SetActive (false);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
	}
}
