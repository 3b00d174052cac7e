/*
 * Caches the first child Text so that other code can set its string through printText.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_DoubleText : MonoBehaviour {
	private Text txt;

	void Awake () {
		txt = GetComponentInChildren<Text> ();
	}

	public void printText(string str){
		txt.text = str;
	}
}
