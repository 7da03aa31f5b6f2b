/*
 * Each time the object is enabled, fades its RectTransform's alpha from alphaSizeFrom to
 * alphaSizeTo over time seconds with the chosen easing.
 */
using UnityEngine;

public class SimpleFade : MonoBehaviour {

	[HideInInspector]
	public RectTransform Panel;

	public float alphaSizeFrom;
	public float alphaSizeTo = 1f;

	public float time = 2f;

	public LeanTweenType easeType;

	private void Awake () {	
	}

	private void OnEnable () {
		// Looked up again on every enable, so Panel always refers to this object's own
		// RectTransform.
		Panel = gameObject.GetComponent<RectTransform>();

		LeanTween.alpha(Panel,alphaSizeTo,time).setFrom(alphaSizeFrom).setDelay(0).setEase(easeType);
	}
}
