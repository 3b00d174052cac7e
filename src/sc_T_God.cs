using UnityEngine;

//教學的God
public class sc_T_God : MonoBehaviour {
	//0:教學中 1:球爆炸完, 教學完成
	public static int GameState;
	public static bool TouchMode = true;
	//教學時還沒選主題, 用自己的圖片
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
			//淡出到menu
			BlackCover.GetComponent<sc_BlackCover> ().Activate (1, 0.016f);
		}
	}
}
