/*
 * Sets up and referees one gameplay level. Awake activates the level picked through PrefsManager,
 * copies its time, star thresholds and reward, sums friendlies across waves, places the player and
 * shows only the first wave. Per-second timers lower stars as thresholds pass,
 * checkIsLevelComplete advances waves, and the static isGameOver and isLevelComplete flags stop
 * the timers.
 */
using UnityEngine;

public class LevelsController : MonoBehaviour {

	public GameObject enviroment;//=========================this level enviroment

	public bool isClearPlayerPrefs;
	public GameObject[] levels;
	public UIController _UIController;	// managing all canvase
	[HideInInspector]
	public int levelsWave;
	[HideInInspector]
	public int wavesEnemy;
	[HideInInspector]
	public int levelsFriendly;// all friend in this level
	[HideInInspector]
	public int levelsStar = 3;
	[HideInInspector]
	public int levelsTime;
	[HideInInspector]
	public int levelsMin3StarTime;
	[HideInInspector]
	public int levelsMin2StarTime;
	[HideInInspector]
	public int levelsBullet;
	[HideInInspector]
	public int levelsHeadshot;
	[HideInInspector]
	public int levelsReward;
	[HideInInspector]
	public Level currentLevel;
	public PlayerWeapons player;
	public GameObject BigFoot;

	public GameObject ourPlayer;//========================our player

	//**** Bool ****
	public static bool isGameOver;
	public static bool isLevelComplete;

	//************************************** Instencing Block
	public static LevelsController instence=null;

	void Awake(){
		enviroment.SetActive (true);
		instence = gameObject.GetComponent<LevelsController> ();
		if (isClearPlayerPrefs) {
			PlayerPrefs.DeleteAll ();
		}
		// The saved index picks both the object to activate and the Level read next, so it must
		// lie within levels.
		levels[PrefsManager.getCurrentLevel()].SetActive(true);
		currentLevel = levels [PrefsManager.getCurrentLevel ()].GetComponent<Level> ();
		levelsWave = 0; 
		levelsStar = 3;
		// Only wave 0's enemy count is loaded here; checkIsLevelComplete loads each later wave's
		// count as it opens.
		wavesEnemy = currentLevel.levelsWave[levelsWave].levelsEnemy;
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			levelsFriendly += currentLevel.levelsWave[i].levelsFriendly;
		}
		levelsTime = currentLevel.levelTime;
		levelsMin3StarTime = currentLevel.time3Star;
		levelsMin2StarTime = currentLevel.time2Star;
		levelsReward = currentLevel.cashFor1Star;
		ourPlayer.transform.position = currentLevel.playerStartPosition.position;
		ourPlayer.transform.rotation = currentLevel.playerStartPosition.rotation;

		// Every wave is hidden, then only wave 0 is shown; later waves appear one at a time.
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			currentLevel.levelsWave[i].waveParent.SetActive(false);
		}
		currentLevel.levelsWave[levelsWave].waveParent.SetActive(true);
	}

	void OnEnable(){
		isGameOver = false;
		isLevelComplete = false;
	}

	// Use this for initialization
	void Start () {
		_UIController.showStartLevel (currentLevel.LevelStartMessage);
	}

	//*********Level Timer********
	public void levelsCountDownTime(){//count down
		// The timer itself lowers stars only to 1 (3 to 2 at the 3-star time, then set to 1 at the
		// 2-star time), so reaching 0 needs changes made outside this method.
		if (levelsStar <= 0) {
			_UIController.GameOver("Try Not To Hit Freindly");
			isGameOver = true;
		} else {
			// Example: levelsTime 60, 3-star time 40, 2-star time 20 drops to 2 stars at 40, to 1
			// at 20, and fails at 0.
			if (levelsTime > 0) {		// count down here
				if (!isLevelComplete && !isGameOver) {			// count down if the player not get faild or level not complete
					if (levelsTime == levelsMin3StarTime) {		// give nedded star to player// and decrease player star here
						levelsStar--;
					}
					else if (levelsTime == levelsMin2StarTime) {
						levelsStar = 1;
					}
					levelsTime--;
					// Each tick schedules the next one second later; once either flag is set, no
					// tick is scheduled and the timer stops.
					Invoke ("levelsCountDownTime", 1);
				}
			} else {// if the player out of time then count getGameOver
				if(!isLevelComplete && !isGameOver){			// count getGameOver if the player not get faild or level not complete
					_UIController.GameOver("You Need To Be More Fast");
					isGameOver = true;
				}
			}
		}
	}

	/// <summary>
	/// Count-up variant: the same thresholds lower stars as elapsed seconds rise, with no time-out
	/// and no zero-star check.
	/// </summary>
	public void CountLevelsTime(){	
		if (!isLevelComplete && !isGameOver) {
			if(levelsTime == levelsMin3StarTime){
				levelsStar--;
			}else if(levelsTime == levelsMin2StarTime){
				levelsStar = 1;
			}
			levelsTime++;
			Invoke("CountLevelsTime", 1);
		}
	}

	//******* check level to complete
	public void checkIsLevelComplete(){
		if (wavesEnemy <= 0) {
			// After the last wave levelsWave equals the array length and the level ends; with 5
			// headshots required and 3 taken, it fails asking for 2 more.
			levelsWave++;
			if(levelsWave == currentLevel.levelsWave.Length){
				if(currentLevel.headShotCount - levelsHeadshot <= 0){
					LevelComplete ();
				}else{
					_UIController.GameOver("Take " + (currentLevel.headShotCount - levelsHeadshot) + " Enemy With Headshot");
				}
			}else{
				currentLevel.levelsWave[levelsWave].waveParent.SetActive(true);
				wavesEnemy = currentLevel.levelsWave[levelsWave].levelsEnemy;
			}
		}
	}

	void LevelComplete(){
		isLevelComplete = true;
		// The flag halts timers at once, while the UI appears 1.5 seconds later.
		Invoke ("setLevelComplete", 1.5f);
	}
	void setLevelComplete(){
		_UIController.LevelComplete();
	}

	//************** level getGameOver
	public void LevelFaild(){
		isGameOver = true;
		Invoke ("setLevelFaild",0.5f);
	}
	void setLevelFaild(){
		_UIController.GameOver("Next Time Be Ready");
	}
}
