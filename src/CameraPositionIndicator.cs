/*
 * Turns this object's particles green and enables the place-camera button while its trigger
 * touches the object named Scene_03_Terrain; leaving it or disabling the component sets them back
 * to red and non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraPositionIndicator : MonoBehaviour {
	private ParticleSystem particleSyatem;
	public Button placeCamera;

	void Awake () {
		particleSyatem = GetComponent<ParticleSystem> ();
	}

	/// <summary>
	/// Returns to the red, disabled state, so the component starts from it again when it is
	/// re-enabled.
	/// </summary>
	void OnDisable()
	{
		particleSyatem.startColor = Color.red;
		placeCamera.interactable = false;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name.Equals("Scene_03_Terrain")) {
			particleSyatem.startColor = Color.green;
			placeCamera.interactable = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.name.Equals("Scene_03_Terrain")) {
			particleSyatem.startColor = Color.red;
			placeCamera.interactable = false;
		}
	}
}
