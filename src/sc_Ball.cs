using UnityEngine;

//遊戲的球, 回合結束時再發一顆並結束Super State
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
