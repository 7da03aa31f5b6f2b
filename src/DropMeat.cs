using UnityEngine;

public class DropMeat : MonoBehaviour
{
	FPSPlayer playerComponent; // reference to FPSPlayer script attached to player
	public GameObject meatToSpawn; // meat prefab asset
	public Transform spawnPosition; // spawn position of meat prefab

	void Start ()
	{
		// Found through the main camera's CameraControl, so a camera tagged MainCamera must exist
		// by Start.
		playerComponent = Camera.main.transform.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>();
	}

	public void PlaceMeat()
	{
		// if the player has a meat then spawn the meat prefab
		if (playerComponent.meatInHand > 0) {			
			// The dropped meat takes spawnPosition's rotation and is destroyed 10 seconds after
			// spawning.
			Destroy(Instantiate(meatToSpawn, spawnPosition.transform.position, spawnPosition.transform.rotation), 10);
			playerComponent.meatInHand -= 1;
			if(UIController.Instence.meatText && playerComponent){
				// Shows held/maximum, for example 2/5 after dropping one of three.
				UIController.Instence.meatText.text = playerComponent.meatInHand + "/" + playerComponent.maximumMeat;
			}
		}		
	}	
}
