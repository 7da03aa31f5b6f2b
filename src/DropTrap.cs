using UnityEngine;

public class DropTrap : MonoBehaviour
{
	FPSPlayer playerComponent; // reference to FPSPlayer script attached to player
	public GameObject trapToSpawn; // trap prefab asset
	public Transform spawnPosition; // spawn position of trap prefab

	void Start ()
	{
		// Found through the main camera's CameraControl, so a camera tagged MainCamera must exist
		// by Start.
		playerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
	}

	public void PlaceTrap()
	{
		// if the player has a trap then spawn the trap prefab
		if (playerComponent.trapsInHand > 0) {			
			// The dropped trap takes spawnPosition's rotation and is destroyed 10 seconds after
			// spawning.
			Destroy(Instantiate(trapToSpawn, spawnPosition.transform.position, spawnPosition.transform.rotation), 10);
			playerComponent.trapsInHand -= 1;
			if(UIController.Instence.trapText && playerComponent){
				// Shows held/maximum, for example 1/3 after dropping one of two.
				UIController.Instence.trapText.text = playerComponent.trapsInHand + "/" + playerComponent.maximumTraps;
			}
		}		
	}	
}
