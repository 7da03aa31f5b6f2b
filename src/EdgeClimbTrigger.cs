using UnityEngine;

public class EdgeClimbTrigger : MonoBehaviour 
{
	GameObject playerObj; // reference to player gameobject
	[Tooltip("Force that pulls the player upwards when they enter the vault trigger when jumping.")]
	public float upwardPullForce = 0.3f;
	
	void Start ()
	{
		playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
	}
	
	// pull the player up the ledge while they stay inside the trigger
	void OnTriggerStay (Collider other)
	{		
		// Forces and walker state are applied to the cached playerObj, not to the collider that
		// entered.
		if (other.gameObject.tag == "Player") { // if player is inside trigger, pull up player	
			FPSRigidBodyWalker FPSWalkerComponent = playerObj.GetComponent<FPSRigidBodyWalker>();			
			// VelocityChange adds 0.3 upward velocity every physics step while inside, regardless
			// of the player's mass.
			playerObj.GetComponent<Rigidbody>().AddForce(new Vector3(0f, upwardPullForce, 0f), ForceMode.VelocityChange);			
			FPSWalkerComponent.climbing = true;
			FPSWalkerComponent.noClimbingSfx = true; // don't allow lateral movement sound during climbing trigger
			FPSWalkerComponent.inputY = 1;
			// Input and ground state are overridden every step the player stays inside the
			// trigger.
			FPSWalkerComponent.grounded = true;
			FPSWalkerComponent.jumpBtn = false; // needed for jump allowance while grounded
		} 		
	}	
	
	// turn off climbing after exiting trigger area
	void OnTriggerExit (Collider other)
	{		
		if (other.gameObject.tag == "Player") {		
			FPSRigidBodyWalker FPSWalkerComponent = playerObj.GetComponent<FPSRigidBodyWalker>();			
			FPSWalkerComponent.climbing = false;	
			FPSWalkerComponent.noClimbingSfx = false;	
			// Stays off until an EdgeClimbTriggerActivate re-enables this collider.
			gameObject.GetComponent<BoxCollider>().enabled = false; // disable trigger as user shouldn't need to climb up again
		} 		
	}				
}
