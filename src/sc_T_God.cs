using UnityEngine;

// Tutorial controller.
public class sc_T_God : MonoBehaviour {
	// 0: playing, 1: the ball has exploded and the tutorial is passed.
	public static int GameState;
	public static bool TouchMode = true;
	// No theme is chosen yet, so the tutorial brings its own sprites.
	public GameSprites GS;
	public GameObject BlackCover;
	private bool passed;

	void Awake () {
		GameState = 0;
		sc_God.MainGS = GS;
	}

	void Update () {
		if (GameState == 1 && !passed) {
			passed = true;
			PlayerPrefs.SetInt ("PassTutorial", 1);
			PlayerPrefs.Save ();
			// Fades out to the menu.
			BlackCover.GetComponent<sc_BlackCover> ().Activate (1, 0.016f);
		}
	}
}
