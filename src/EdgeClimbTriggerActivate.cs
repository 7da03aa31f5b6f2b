using UnityEngine;

public class EdgeClimbTriggerActivate : MonoBehaviour 
{
	[Tooltip("The box collider to reactivate (set in inspector by dragging trigger object over this field).")]
	public BoxCollider triggerToActivate; // assign trigger to reactivate after user goes back down from the log area
	
	//reactivate the climb trigger above logs upon entering the trigger area so the ability to climb logs can happen again
	void OnTriggerEnter (Collider other)
	{		
		// Any collider entering re-enables the climb trigger; there is no tag check.
		triggerToActivate.enabled = true;
	}	
}
