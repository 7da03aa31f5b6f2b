/*
 * Marks the FPSPlayer invisible while any collider whose root object is tagged Player is inside
 * this trigger, and calls WaveController.HideFromPlayer on entry.
 */
using UnityEngine;

public class InvisiblePlayer : MonoBehaviour {

	//instencing
	FPSPlayer player;

	void Start(){
		player = (FPSPlayer)FindObjectOfType(typeof(FPSPlayer));
	}

	void OnTriggerEnter(Collider other){
		if(other.transform.root.tag == "Player"){
			player.invisible = true;
			WaveController.HideFromPlayer();
		}
	}

	void OnTriggerExit(Collider other){
		if(other.transform.root.tag == "Player"){
			player.invisible = false;
		}
	}

	void OnTriggerStay(Collider other){
		if(other.transform.root.tag == "Player"){
			player.invisible = true;
		}
	}

}
