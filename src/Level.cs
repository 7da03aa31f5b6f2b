/*
 * Defines the level modes and an abstract base whose virtual timing properties subclasses
 * override, alongside rewards, start message, headshot target, spawn point and waves that each
 * hold enemy and friendly counts.
 */
using UnityEngine;
using System;

public enum LevelMode{
	TimeTrial,
	FreeTime,
	None
}

public abstract class Level : MonoBehaviour {

	public virtual LevelMode mode {get; set;}
	// base level Mode

	public virtual int levelTime {get; set;}
	public virtual int time3Star {get; set;}
	public virtual int time2Star {get; set;}
	public int rewardFor1HeadShot = 100;
	public int rewardFor1SavedFriendly = 50;

	public string LevelStartMessage;
	public Wave[] levelsWave;
	public int headShotCount;
	public int cashFor1Star;
	public Transform playerStartPosition;

	[Serializable]
	public class Wave{
		public GameObject waveParent;
		public int levelsEnemy;
		public int levelsFriendly;
	}

}
