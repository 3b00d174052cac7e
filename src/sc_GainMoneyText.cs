using UnityEngine;
using UnityEngine.UI;

public class sc_GainMoneyText : MonoBehaviour {
	private int realMoney, showMoney;
	private bool startRunning;
	private Text txt;
	private float t;

	void Awake () {
		txt = GetComponentInChildren<Text> ();
		printText ("+0");
	}

	void Update () {
		if (startRunning) {
			if (t < 0.06f) {
				t += Time.deltaTime;
			} else {
				t -= 0.06f;
				// Ticks every 0.06 s, adding a tenth plus one each time. Example: 100 becomes 111.
				// A target of 0 shows 1 for one tick, then clamps to 0.
				if (showMoney <= realMoney) {
					showMoney += showMoney / 10 + 1; // how fast increase?
					if (showMoney >= realMoney) {
						showMoney = realMoney;
						startRunning = false;

						t = 0;

						// update game state
						if (sc_God.GameState == 3) {
							GameObject.Find ("God").GetComponent<sc_God> ().ChangeGameState (4);
						}
					}
				} 
				printText ("+" + showMoney.ToString ());
			}
		}
	}

	public void outputMoney(int money){
		// A later call counts on from the value already shown, or from the new amount if it is smaller.
		showMoney = Mathf.Min (showMoney, money);
		realMoney = money;
		startRunning = true;
	}

	public void printText(string str){
		txt.text = str;
	}
}
