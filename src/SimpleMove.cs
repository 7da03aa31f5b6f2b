/*
 * Slides a RectTransform to finalPosition each time it is enabled and snaps it back on disable, so
 * every enable replays the same motion. The tween waits time seconds before moving: with time 0.5
 * it is idle for 0.5 s, then moves over 0.5 s.
 */
using UnityEngine;

public class SimpleMove : LeanTween {

	[HideInInspector]
	public RectTransform Panel;

	public Vector3 finalPosition;

	private Vector3 startPosition;

	public float time;

	public LeanTweenType easeType;

	private void Awake() {	
		Panel = gameObject.GetComponent<RectTransform>();

		// Recorded once in Awake, so OnDisable always resets to the position from the first load,
		// not to where the last tween left it.
		startPosition = transform.position;
	}

	private void OnEnable() {
		LeanTween.move(Panel,finalPosition,time).setEase(easeType).setDelay(time);
	}

	private void OnDisable () {
		transform.position = startPosition;
	}
}
