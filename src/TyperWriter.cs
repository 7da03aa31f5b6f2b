/*
 * Typewriter effect: on Start the Text's content is captured and cleared, then a coroutine appends
 * one character every textTimer seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TyperWriter : MonoBehaviour {

	Text txt;
	string story;
	public float textTimer;

	void Start () {
		txt = GetComponent<Text>();
		story = txt.text;
		txt.text = string.Empty;
		// Started by name, so the string must match the PlayText method.
		StartCoroutine("PlayText");
	}

	/// <summary>
	/// The first character shows at once and each later one after another wait: "Hi" with textTimer
	/// 0.1 shows "H" immediately and "Hi" 0.1 s later.
	/// </summary>
	IEnumerator PlayText(){
		foreach(char c in story){
			txt.text += c;
			yield return new WaitForSeconds(textTimer);
		}
	}
}
