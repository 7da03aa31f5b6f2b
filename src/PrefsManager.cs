/*
 * Static wrapper over PlayerPrefs that stores level progress, cash, the selected gun and gun
 * unlock states. Per-level and per-gun keys are built as prefix plus index plus suffix, so
 * setLevelsStars(3, 2) writes the int key "Level3Stars". Every setter calls PlayerPrefs.Save right
 * after writing. Status values are plain strings compared by value against the shared constants
 * below.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour {
	/// <summary>
	/// Status strings shared by callers; getters return whatever string was stored, so comparisons
	/// must use these exact values.
	/// </summary>
	public static string locked = "Locked";
	public static string unLocked = "Unlocked";
	public static string completed = "Completed";
	public static string yes = "Yes";
	public static string no = "No";

	public static void setLevelsStars(int level, int stars){
		PlayerPrefs.SetInt("Level" + level + "Stars", stars);
		PlayerPrefs.Save ();
	}

	public static int getLevelsStars(int level){
		return PlayerPrefs.GetInt ("Level" + level + "Stars",0);
	}

	public static void setLevelBestTime(int level, int second){
		PlayerPrefs.SetInt("Level"+ level + "BestTime",second);
		PlayerPrefs.Save ();
	}

	public static int getLevelBestTime(int level){
		return PlayerPrefs.GetInt ("Level"+ level + "BestTime", 0);
	}

	public static void setFirstTimePlay(string status){
		PlayerPrefs.SetString ("FirstTimePlayer", status);
		PlayerPrefs.Save ();
	}

	public static string getFirstTimePlay(){
		return PlayerPrefs.GetString ("FirstTimePlayer");
	}

	/// <summary>
	/// Adds amount to the stored total rather than replacing it, so a negative amount spends cash:
	/// with 1000 stored, setTotalCash(-300) leaves 700.
	/// </summary>
	public static void setTotalCash(int amount){
		PlayerPrefs.SetInt ("PlayerTotalCash", getTotalCash () + amount);
		PlayerPrefs.Save ();
	}

	public static int getTotalCash(){
		return PlayerPrefs.GetInt ("PlayerTotalCash");
	}

	public static void setCurrentLevel(int index){
		PlayerPrefs.SetInt ("CurrentLevel", index);
		PlayerPrefs.Save ();
	}

	public static int getCurrentLevel(){
		return PlayerPrefs.GetInt ("CurrentLevel");
	}

	public static void setLevelCompleteStatus(int index, string status){
		PlayerPrefs.SetString ("Level"+ index + "CompleteStatus", status);
		PlayerPrefs.Save ();
	}

	public static string getLevelCompleteStatus(int index){
		// An index that has never been written returns the string "Null" rather than an empty
		// string.
		return PlayerPrefs.GetString ("Level" + index + "CompleteStatus","Null");
	}

	public static void setCurrentLevelStatus(int index, string status){
		// The key includes the index ("CurrentLevel2Status"), so it never collides with the plain
		// "CurrentLevel" int key.
		PlayerPrefs.SetString ("CurrentLevel" + index + "Status", status);
		PlayerPrefs.Save ();
	}

	public static string getCurrentLevelStatus(int index){
		return PlayerPrefs.GetString ("CurrentLevel" + index + "Status");
	}

	public static void setSelectedGun(int index){
		PlayerPrefs.SetInt ("SelectedGun", index);
		PlayerPrefs.Save ();
	}

	public static int getSelectedGun(){
		// With nothing stored, gun 1 counts as selected.
		return PlayerPrefs.GetInt ("SelectedGun",1);
	}

	public static void setGunStatus(int gunID, string status){
		PlayerPrefs.SetString ("SetGun" + gunID + "Status", status);
		PlayerPrefs.Save ();
	}

	public static string getGunStatus(int gunID){
		return PlayerPrefs.GetString ("SetGun" + gunID + "Status");
	}
}
