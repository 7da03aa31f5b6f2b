/*
 * Per-gun shop entry: on enable it saves gunID as the selected gun, shows the matching buttons and
 * registers itself as WeaponSelection's selected weapon. updateGunStatus shows the play button for
 * an unlocked gun and the buy button and price panel for anything else.
 */
using UnityEngine;

public class WeaponStatus : MonoBehaviour {

	public int gunID;

	public int gunPrice;

	public GameObject buyBtn;

	public GameObject playBtn;

	public GameObject pricePanel;


	void OnEnable(){
		PrefsManager.setSelectedGun (gunID);
		updateGunStatus (gunID);
		if(WeaponSelection.instance){
			WeaponSelection.instance.selectedWeapon = gameObject.GetComponent<WeaponStatus>();
		}
	}
	public void updateGunStatus(int gunID){
		// Only the exact "Unlocked" string counts; any other stored status, including none, shows
		// as buyable.
		if (PrefsManager.getGunStatus (gunID) == PrefsManager.unLocked) {
			buyBtn.SetActive(false);
			pricePanel.SetActive(false);
			playBtn.SetActive(true);
		}else{
			buyBtn.SetActive(true);
			pricePanel.SetActive(true);
			playBtn.SetActive(false);
		}
	}
}
