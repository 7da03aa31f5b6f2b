/*
 * Gun shop screen: shows one gun at a time, tracks which one is selected and handles buying with
 * saved cash. Awake seeds first-run prefs and hides all guns; Start shows the saved gun. Enabling
 * a gun runs WeaponStatus.OnEnable, which saves it as selected and sets selectedWeapon, so buy
 * handlers always act on the gun on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponSelection : MonoBehaviour {

	public GameObject[] guns;
	public Text totalCash;
	[HideInInspector]
	public WeaponStatus selectedWeapon;
	public CanvasGroup mainCanvas;
	public GameObject gunBuyPopUp;
	public GameObject notEnoughCash;
	public static WeaponSelection instance;
	public AudioClip clicksound;
	/// <summary>
	/// Plays the click only when the "Sounds" pref is exactly "True".
	/// </summary>
	public void sounds()
	{
		if(PlayerPrefs.GetString("Sounds").Equals("True"))
		{
			GetComponent<AudioSource> ().PlayOneShot(clicksound);
		}
		}
	private void Awake(){
		// Set in Awake, before Start activates a gun, so WeaponStatus.OnEnable can find this
		// instance.
		instance = gameObject.GetComponent<WeaponSelection>();
		// Any stored value other than "No" counts as a first run: gun 1 and level 0 are unlocked
		// and selected, 10000 cash is added, and the flag is then set to "No".
		if (PrefsManager.getFirstTimePlay () != PrefsManager.no) {
			PrefsManager.setGunStatus (1, PrefsManager.unLocked);
			PrefsManager.setCurrentLevelStatus(0, PrefsManager.unLocked);
			PrefsManager.setCurrentLevel (0);
			PrefsManager.setSelectedGun (1);
			PrefsManager.setTotalCash (10000);
			PrefsManager .setFirstTimePlay(PrefsManager.no);
		}

		for (int i = 0; i < guns.Length; i++) {
			guns [i].SetActive (false);
		}
	}

	private void Start(){
		// The saved gun ID indexes guns directly; activating it also runs its
		// WeaponStatus.OnEnable.
		guns [PrefsManager.getSelectedGun ()].SetActive (true);
		selectedWeapon = guns [PrefsManager.getSelectedGun ()].GetComponent<WeaponStatus> ();
		selectedWeapon.updateGunStatus (PrefsManager.getSelectedGun ());
		 if(isStartGame){
			isStartGame = false;
		}
	}

	/// <summary>
	/// Static, so after the first Start it stays false for later scene loads.
	/// </summary>
	public static bool isStartGame = true;

	void Update () {
		// Read from prefs every frame, so purchases and ad rewards show up without extra calls.
		totalCash.text = PrefsManager.getTotalCash ().ToString();
	}

	public void OnClickGunButton(int gunIndex){
		for (int i = 0; i < guns.Length; i++) {
			guns [i].SetActive (false);
		}
		// Activating the chosen gun makes it the selected gun through WeaponStatus.OnEnable.
		guns [gunIndex].SetActive (true);
	}

	public void OnClickBuy(){
		if (PrefsManager.getTotalCash () >= selectedWeapon.gunPrice) {
			gunBuyPopUp.SetActive(true);
			// The main canvas stays non-interactive until Yes, No or OK closes the popup.
			mainCanvas.interactable = false;	
		}else{
			notEnoughCash.SetActive(true);
			mainCanvas.interactable = false;
		}
	}

	public void OnClickYes(){
		// Spends the price by passing it negated, since setTotalCash adds to the total.
		PrefsManager.setTotalCash (-selectedWeapon.gunPrice);
		PrefsManager.setGunStatus (PrefsManager.getSelectedGun(),PrefsManager.unLocked);
		selectedWeapon.updateGunStatus (PrefsManager.getSelectedGun());
		gunBuyPopUp.SetActive(false);
		mainCanvas.interactable = true;

	}

	public void OnClickNo(){
		gunBuyPopUp.SetActive(false);
		mainCanvas.interactable = true;
	}

	public void OnClickNotEnoughCashOK(){
		notEnoughCash.SetActive(false);
		mainCanvas.interactable = true;
	}

	public void OnClickFreeCash(){
		ShowRewardedAd();
	}

	public void ShowRewardedAd()
	{
		if (AddsManager.Instance.ShowRewardedAd("FreeCash", 500))
			PrefsManager.setTotalCash(500);
	}
	
}
