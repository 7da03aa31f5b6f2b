/*
 * Drops a rigidbody held without gravity on its first damage or collision, playing its sound once;
 * useGravity doubles as the already-fallen flag.
 */
using UnityEngine;

public class AppleFall : MonoBehaviour {

	Transform myTransform;
	void Start () {
		myTransform = transform;
	}
	
	public void ApplyDamage ( float damage  ) {
		if (!myTransform.GetComponent<Rigidbody>().useGravity) {
			// Pitch tracks time scale: at timeScale 1 it is random in 0.75 to 1.
			GetComponent<AudioSource>().pitch = Random.Range(Time.timeScale * .75f, Time.timeScale); 
			GetComponent<AudioSource>().Play();
			myTransform.GetComponent<Rigidbody>().useGravity = true;
		}
	}
	public void OnCollisionEnter () {
		if (!myTransform.GetComponent<Rigidbody>().useGravity) {
			GetComponent<AudioSource>().pitch = Random.Range(Time.timeScale * .75f, Time.timeScale); 
			GetComponent<AudioSource>().Play();
			myTransform.GetComponent<Rigidbody>().useGravity = true;
		}
	}
	
}
