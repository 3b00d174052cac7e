/*
 * Shows sc_MenuGod.HighestScore in this Text once, at Start, and never refreshes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_MenuScoreText : MonoBehaviour {
	private Text txt;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
		txt.text = sc_MenuGod.HighestScore.ToString ();
	}
}
