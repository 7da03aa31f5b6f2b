/*
 * Switches the player between weapon mode and camera-placing mode and spawns cameras from the
 * player's stock. Entering camera mode hides the weapon and shooting buttons, shows the drop
 * marker and place button, stores the current weapon index and selects weapon 0. Leaving reselects
 * the stored index after a 0.2 s Invoke delay. Placing a camera decrements cameraInHand, refreshes
 * the count text and leaves camera mode when none remain.
 */
using UnityEngine;

public class CameraDrop : MonoBehaviour {
	
	[SerializeField] GameObject weaponController;
	[SerializeField] GameObject buttonEnablleCameraControl;
	[SerializeField] GameObject buttonEnablleShootControl;
	[SerializeField] GameObject buttonZoom;
	[SerializeField] GameObject buttonReload;
	[SerializeField] GameObject buttonSwitchWeapon;
	[SerializeField] GameObject buttonPlaceCamera;
	[SerializeField] GameObject buttonShoot1;
	[SerializeField] GameObject buttonShoot2;
	[SerializeField] GameObject cameraDropPosition;
	public GameObject cameraToSpawn;
	
	FPSPlayer playerComponent;
	/// <summary>
	/// Saved on entering camera mode and read back by EnableWeapon.
	/// </summary>
	int weaponIndexInUse;
	
	void Start()
	{
		playerComponent = GetComponent<FPSPlayer>();
	}
	
	public void SetCameraControl( bool value){
			// Entering camera mode needs at least one camera in hand; leaving is always allowed.
			if(playerComponent.cameraInHand > 0 || !value){
				if(value){
					weaponIndexInUse = weaponController.GetComponent<PlayerWeapons>().currentWeapon;
					StartCoroutine(weaponController.GetComponent<PlayerWeapons>().SelectWeapon(0, false, false));			
				}else{
					Invoke("EnableWeapon", 0.2f);
				}
				
				
				weaponController.SetActive(!value);
				buttonEnablleCameraControl.SetActive(!value);
				buttonZoom.SetActive(!value);
				buttonReload.SetActive(!value);
				buttonSwitchWeapon.SetActive(!value);
				buttonShoot1.SetActive(!value);
				buttonShoot2.SetActive(!value);
				cameraDropPosition.SetActive(value);
				buttonEnablleShootControl.SetActive(value);
				buttonPlaceCamera.SetActive(value);
				
			}else{
				
			}
	}
	
	void EnableWeapon(){
		StartCoroutine(weaponController.GetComponent<PlayerWeapons>().SelectWeapon(weaponIndexInUse, false, false));
	}
	
	public void placeCamera(){
		if(playerComponent.cameraInHand > 0){
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(-90, 0 , 0);
			// Spawned one unit above the drop marker, pitched -90 degrees about X.
			Instantiate(cameraToSpawn, cameraDropPosition.transform.position + new Vector3(0, 1, 0), rotation);
			playerComponent.cameraInHand --;
			if(UIController.Instence.cameraText && playerComponent)
				UIController.Instence.cameraText.text = playerComponent.cameraInHand + "/" + playerComponent.maximumCameras;
			
			if(playerComponent.cameraInHand <= 0)
				SetCameraControl(false);

		}else{
			// With no cameras left, a place request just returns to weapon mode.
			SetCameraControl(false);
		}
	}
	
}
