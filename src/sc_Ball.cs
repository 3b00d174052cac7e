using UnityEngine;

// Game ball: its turn ends by re-arming the next ball and ending the super state.
public class sc_Ball : sc_T_Ball {
	private sc_God GM;

	void Start () {
		GM = GameObject.Find ("God").GetComponent<sc_God> ();
	}

	protected override void EndTurn () {
		if (sc_God.GameState == 0) {
			GM.ChangeGameState (0);
		}
		sc_SuperCover.targetAlpha = 0;
	}
}
