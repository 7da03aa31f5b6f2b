/*
 * A free-time level: mode is always FreeTime, levelTime always reads 0, and the star thresholds
 * read inspector fields; each setter ignores the value it is given.
 */
using UnityEngine;

public class LevelFreeTime : Level {

	public int timeFor3Star;
	public int timeFor2Star;

	public override LevelMode mode {
		get {
			return LevelMode.FreeTime;
		}
		set{ base.mode = LevelMode.FreeTime;}
	}

	public override int levelTime {
		get {
			return 0;
		}
		set{ base.levelTime = 0;}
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
