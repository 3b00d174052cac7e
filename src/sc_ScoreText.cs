/*
 * Shows sc_God.Score every frame at 55% alpha. When the game state first reaches 2, the text turns
 * opaque and eases toward (0, 0.5), and it stops moving once time is paused in state 4 or later.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_ScoreText : MonoBehaviour {
	private Text txt;
	private bool Over;
	private float t;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
		Color c = txt.color;
		c.a = 0.55f;
		txt.color = c;
	}

	// Update is called once per frame
	void Update () {
		txt.text = sc_God.Score.ToString ();

		if (sc_God.GameState == 2 && !Over) {
			Over = true;
			Color c = txt.color;
			c.a = 1;
			txt.color = c;
		}


		if (Over) {

			if (Time.timeScale != 0 || sc_God.GameState < 4) {
				if (t < 1) {
					t += 0.3f * Time.deltaTime;
					// The lerp starts from the current position and t keeps growing, so each frame
					// covers a larger share of the distance left.
					transform.position = Vector2.Lerp (transform.position, new Vector2 (0, 0.5f), t);
				}
			} else {
				t = 2f;
			}
		}
	}
}
