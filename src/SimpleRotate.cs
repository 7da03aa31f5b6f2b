/*
 * On every enable, rotates this GameObject 90 degrees about the up axis over time seconds, then
 * back, in an endless ping-pong loop.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {

	[HideInInspector]
	public GameObject Panel;

	public float time = 2f;

	public LeanTweenType easeType = LeanTweenType.easeOutElastic;

	private void OnEnable () {
		Panel = gameObject;
		
		LeanTween.rotateAround(Panel,Vector3.up,90,time).setEase(easeType).setLoopPingPong();
	}
}
