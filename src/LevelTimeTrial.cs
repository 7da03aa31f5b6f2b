/*
 * A time-trial level: mode is always TimeTrial, while levelTime and both star thresholds read
 * inspector fields; each setter ignores the value it is given.
 */
using UnityEngine;

public class LevelTimeTrial : Level {

	public int levelsTime;
	public int timeFor3Star;
	public int timeFor2Star;

	public override LevelMode mode {
		get {
			return LevelMode.TimeTrial;
		}
		set{ base.mode = LevelMode.TimeTrial;}
	}

	public override int levelTime {
		get {
			return levelsTime;
		}
		set{ base.levelTime = levelsTime;}
	}

	public override int time3Star{
		get {
			return timeFor3Star;
		}
		set{ base.time3Star = timeFor3Star;}
	}

	public override int time2Star{
		get {
			return timeFor2Star;
		}
		set{ base.time2Star = timeFor2Star;}
	}
}
