/*
 * Turns idle enemies into hunters at random times and can send them all back into hiding. A
 * coroutine waits a random 10–30 seconds (timeInterval), picks one enemy and makes it hunt unless
 * the player is invisible, repeating while the list has entries. The static HideFromPlayer calls
 * depend on the instance stored in Awake, and each hidden enemy becomes eligible again after 5
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveController : MonoBehaviour {

    public List<AI> enemy;

	[SerializeField]
	private FPSPlayer player;

    private static WaveController waveController;

    [SerializeField]
	private Vector2 timeInterval = new Vector2(10,30);

	void Awake()
	{
		// Static hooks use this; they need an awakened WaveController in the scene before they are
		// called.
		waveController = GetComponent<WaveController>();
	}

	void Start()
	{
		StartCoroutine(SpawnEnemy());
	}
	IEnumerator SpawnEnemy()
	{
		do {
			yield return new WaitForSeconds(Random.Range(timeInterval.x,timeInterval.y));

			int enemyIndex = Random.Range(0,enemy.Count);

			// An empty list ends the spawn loop for good; it is not restarted later.
			if (enemy.Count == 0) {
				break;

			}

			if(!player.invisible && enemy[enemyIndex].gameObject)
			{
				enemy[enemyIndex].hideFromPlayer = false;
				enemy[enemyIndex].huntPlayer = true;
			}
		} while(enemy.Count > 0);
	}

    public static void HideFromPlayer(AI enemy){
        enemy.huntPlayer = false;
        enemy.hideFromPlayer = true;
        enemy.attackFinished = true;
        // Re-runs the enemy's enable and spawn logic after its hunt and attack state is reset.
        enemy.OnEnable();
        enemy.SpawnNPC();
        waveController.UnHideEnemy(enemy);
    }

    public void UnHideEnemy(AI ai){

        // Run on this component, so the 5-second timer continues whatever happens to the enemy's
        // own scripts.
        StartCoroutine(UnHideEnemyFromPlayer(ai));
    }

    IEnumerator UnHideEnemyFromPlayer(AI ai){

        // Scaled time, so the delay stops while the game is paused.
        yield return new WaitForSeconds(5);
        ai.hideFromPlayer = false;
    }
    /// <summary>
    /// Same reset as the single-enemy overload, applied only to enemies active in the hierarchy.
    /// </summary>
    public static void HideFromPlayer(){

        foreach(AI ai in waveController.enemy){
            if(ai.gameObject.activeInHierarchy){
                ai.huntPlayer = false;
                ai.hideFromPlayer = true;
                ai.attackFinished = true;
                ai.OnEnable();
                ai.SpawnNPC();
                waveController.UnHideEnemy(ai);
            }
        }
    }
   
}
