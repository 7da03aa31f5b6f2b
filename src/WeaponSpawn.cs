using UnityEngine;

// Controls spawning items for various object spawner prefabs
public class WeaponSpawn : MonoBehaviour 
{
	[Tooltip("Pickup item to spawn repeatedly with this script.")]
 	public GameObject gunPrefab;	// assign the pickup prefab to this variable				
	[HideInInspector]
	public GameObject gunInstance; // spawned item at object spawner position	
	
	private float timeLeft;	// keep track of time between spawning using spawn timer
	[Tooltip("Delay between item spawns from spawner.")]
	public float spawnTime = 30.0f; // delay between spawning items		
	
	void Start ()
	{
		// Zero makes the first item spawn on the first Update.
		timeLeft = 0;
	}
	
	void Update ()
	{

		// While an item exists the timer is held at spawnTime, so the delay only starts once the
		// item is gone.
		if (timeLeft > spawnTime || gunInstance) { // item has been spawned, wait for respawn time (seconds)
			timeLeft = spawnTime;
		} else if (timeLeft <= 0) { 				// spawn timer end has been reached (seconds), spawn object			
			timeLeft = 0;
			Spawn();
		}
		
		if (!gunInstance) {
			// Counts down only while nothing is spawned; with spawnTime 30 the next item appears
			// about 30 seconds after the last one disappears.
			timeLeft -= Time.deltaTime;
		}		
	}
		
	// spawn the prefab held inside this script if possible
	void Spawn ()
	{
		gunInstance = Instantiate(gunPrefab, transform.position, transform.rotation);
		timeLeft = spawnTime;
	}	
}
