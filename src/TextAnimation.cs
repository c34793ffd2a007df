/*
 * Types a string into MyText one character every 0.04 s with a sound per character, then sets time
 * scale to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour {

	public Text MyText;
	public void startPrinting(string str) {
		StartCoroutine(StartTextAnimation(str));
	}

	IEnumerator StartTextAnimation(string str) {
		for(var i = 0; i < str.Length; i++){
			MyText.text += str[i];
            GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(.04f);
		}
		Time.timeScale = 0;
	}
}
