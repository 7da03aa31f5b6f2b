/*
 * A pickup that raises the player's camera count by one per use, capped at maximumCameras. Start
 * finds the player through the main camera's CameraControl, stops collisions with the player's
 * capsule and writes the count text. PickUpItem increments the count, plays pickupSound and, if
 * removeOnUse is set, frees attached decals and arrows before destroying itself. When the count is
 * already full, only fullSound plays.
 */
using UnityEngine;

public class CameraPickup : MonoBehaviour
{
	private Transform myTransform;
	FPSPlayer FPSPlayerComponent;
	
	[Tooltip("Amount of Camera this pickup should add on use.")]
	public int cameraToAdd = 1;
	
	[Tooltip("Sound to play when picking up this item.")]
	public AudioClip pickupSound;
	
	[Tooltip("Sound to play when health is full and item cannot be used.")]
	public AudioClip fullSound;
	
	[Tooltip("True if this pickup should disappear when used/activated by player.")]
	public bool removeOnUse = true;
	
	[Tooltip("If not null, this texture used for the pick up crosshair of this item.")]
	public Sprite camraPickupReticle;
	[SerializeField] bool canDetectEnemy;
	
	void Start()
	{
		myTransform = transform;
		FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
		// Collisions between this collider and the player's capsule are turned off.
		Physics.IgnoreCollision(myTransform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true);
		if(UIController.Instence.cameraText && FPSPlayerComponent)
			UIController.Instence.cameraText.text = FPSPlayerComponent.cameraInHand + "/" + FPSPlayerComponent.maximumCameras;
	}

	void PickUpItem(GameObject user)
	{
		// The user's FPSPlayer replaces the one found in Start, so the count goes to whoever used
		// the pickup.
		FPSPlayerComponent  = user.GetComponent<FPSPlayer>();
		if(FPSPlayerComponent.cameraInHand < FPSPlayerComponent.maximumCameras)
		{
			FPSPlayerComponent.cameraInHand++;
			if(pickupSound)
				PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position);
			if(removeOnUse)
			{
				FreePooledObjects();
				Destroy(gameObject);
			}
			// Destroy takes effect at frame end, so this text update still runs after it.
			if(UIController.Instence.cameraText && FPSPlayerComponent)
				UIController.Instence.cameraText.text = FPSPlayerComponent.cameraInHand + "/" + FPSPlayerComponent.maximumCameras;

		}
		else if(fullSound)
		{
			PlayAudioAtPos.PlayClipAt(fullSound, myTransform.position);
		}
	}
	
	void FreePooledObjects(){
		FadeOutDecals[] decalObjArray = gameObject.GetComponentsInChildren<FadeOutDecals>(true);
		foreach(FadeOutDecals decal in decalObjArray){
			// Decals go back under the pool object and are deactivated, so they are not destroyed
			// with the pickup.
			decal.parentObjTransform.parent = AzuObjectPool.instance.transform;
			decal.parentObj.SetActive(false);
		}	
		ArrowObject[] ArrowObjectArray = gameObject.GetComponentsInChildren<ArrowObject>(true);
		foreach(ArrowObject arrow in ArrowObjectArray){
			// Arrows are unparented, made physical and tagged usable, so they fall free of the
			// pickup.
			arrow.transform.parent = null;
			arrow.myRigidbody.isKinematic = false;
			arrow.myBoxCol.isTrigger = false;
			arrow.gameObject.tag = "Usable";
			arrow.falling = true;
		}
	}
	
}
