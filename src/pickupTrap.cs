using UnityEngine;

public class pickupTrap : MonoBehaviour 
{
	private Transform myTransform; // cached transform of object this script is attached to
	private FPSPlayer FPSPlayerComponent; // reference to FPSPlayer script attached to player	

	[Tooltip("Sound to play when picking up this item.")]
	public AudioClip pickupSound; // sound to play when picking up item
	[Tooltip("Sound to play when health is full and item cannot be used.")]
	public AudioClip fullSound; // sound to play when item use not allowed - traps are full already
	[Tooltip ("If not null, this texture used for the pick up crosshair of this item.")]
	public Sprite trapPickupReticle; // crosshair icon to show when picking up item
	[Tooltip("Amount of Camera this pickup should add on use.")]
	public int TrapToAdd = 1;
	[Tooltip ("True if this pickup should disappear when used/activated by player.")]
	public bool removeOnUse = true; // remove from parent box or other object automatically when used
	
	void Start ()
	{
		myTransform = transform;
		// The player is found through the main camera's CameraControl, so a camera tagged
		// MainCamera must exist by Start.
		FPSPlayerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
		Physics.IgnoreCollision(myTransform.GetComponent<Collider>(), FPSPlayerComponent.FPSWalkerComponent.capsule, true); // ignore collisions between player capsule and trap pickup
		// Shows the held/maximum count as soon as a pickup appears, for example 1/3.
		if (UIController.Instence.trapText && FPSPlayerComponent) {
			UIController.Instence.trapText.text = FPSPlayerComponent.trapsInHand + "/" + FPSPlayerComponent.maximumTraps;
		}
	}
 
 	// pick up this item: called by FPSPlayer script
	void PickUpItem (GameObject user)
	{	
		// Looked up from the user so the trap goes to whoever picked it up.
		FPSPlayerComponent = user.GetComponent<FPSPlayer>();		
		// At maximum nothing is added and the pickup stays; only the full sound plays, if one is
		// assigned.
		if (FPSPlayerComponent.trapsInHand < FPSPlayerComponent.maximumTraps) {					
			FPSPlayerComponent.trapsInHand = Mathf.Min(FPSPlayerComponent.trapsInHand + TrapToAdd, FPSPlayerComponent.maximumTraps); // give trap to player until maximum is reached
			if (pickupSound) { // play sound if any is assigned
				PlayAudioAtPos.PlayClipAt(pickupSound, myTransform.position, .75f, 1f, 1f, 1f, 500f);			
			}	
			if (removeOnUse) {
				// Pooled decals and arrows attached to this pickup are detached first so they are
				// not destroyed with it.
				FreePooledObjects();		
				// Destroy takes effect at the end of the frame, so the count update below still
				// runs.
				Destroy(gameObject); // destroy trap pickup if remove after use is set to true
			}						
			if (UIController.Instence.trapText && FPSPlayerComponent) {
				UIController.Instence.trapText.text = FPSPlayerComponent.trapsInHand + "/" + FPSPlayerComponent.maximumTraps;
			}	
		} else if (fullSound) { // play sound for full traps if assigned
			PlayAudioAtPos.PlayClipAt(fullSound, myTransform.position, .75f, 1f, 1f, 1f, 500f);			
		}		
	}

	/// <summary>
	/// Returns child decals to the pool and turns stuck arrows back into loose physics objects
	/// before this pickup goes away.
	/// </summary>
	void FreePooledObjects () {
		// free pooled object effects (decals and arrows):
		FadeOutDecals[] pooledDecals = gameObject.GetComponentsInChildren<FadeOutDecals>(true); // parameter 'true' allows for inactive children to be found
		
		foreach (FadeOutDecals decalToFree in pooledDecals) {
			// Reparenting under the pool and deactivating leaves the decal ready for reuse.
			decalToFree.parentObjTransform.parent = AzuObjectPool.instance.transform;
			decalToFree.parentObj.SetActive(false);
		}
		
		ArrowObject[] pooledArrows = gameObject.GetComponentsInChildren<ArrowObject>(true); // parameter 'true' allows for inactive children to be found
		
		foreach (ArrowObject arrowToFree in pooledArrows) {
			// Unparented, non-kinematic and no longer a trigger, so the arrow falls on its own and
			// is tagged Usable again.
			arrowToFree.transform.parent = null;
			arrowToFree.myRigidbody.isKinematic = false;
			arrowToFree.myBoxCol.isTrigger = false;
			arrowToFree.gameObject.tag = "Usable";			
			arrowToFree.falling = true;
		}
	}
}
