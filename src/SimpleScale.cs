/*
 * On every enable, scales this RectTransform to finalSize over time seconds and back again,
 * looping back and forth indefinitely.
 */
using UnityEngine;

public class SimpleScale : MonoBehaviour {

	[HideInInspector]
	public RectTransform Panel;

	public Vector3 finalSize;

	public float time;

	public LeanTweenType easeType;

	private void OnEnable () {
		Panel = gameObject.GetComponent<RectTransform>();

		LeanTween.scale(Panel,finalSize,time).setEase(easeType).setLoopPingPong();
	}
}
