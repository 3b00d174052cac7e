/*
 * Fades a full-screen black sprite either out (type 0, dark to clear) or in (any other type, clear
 * to dark, then loads the menu scene). Activate sets the start colour, direction and per-frame
 * step, and Update advances t by that step until it reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sc_BlackCover : MonoBehaviour {
	private int MyType;
	private bool activated;
	private SpriteRenderer spr;
	private Color c_dark = new Color(0, 0, 0, 1);
	private Color c_light = new Color(0, 0, 0, 0);
	private float t;
	private float MySpeed = 0.016f;

	// Use this for initialization
	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (activated) {
			if (t < 1) {
				// The step is added once per frame rather than per second, so 0.016 finishes after
				// 63 frames.
				t += MySpeed;
				if(MyType == 0){
					spr.color = Color.Lerp(c_dark, c_light, t);
				} else {
					spr.color = Color.Lerp(c_light, c_dark, t);
				}
			} else {
				activated = false;
				if (MyType == 0) {
					spr.color = c_light;
				} else {
					SceneManager.LoadScene("scene Menu");
				}
			}
		}
	}

	public void Activate(int type, float speed){
		t = 0;
		if (type == 0) {
			spr.color = c_dark;
		} else {
			spr.color = c_light;
		}
		MyType = type;
		MySpeed = speed;
		activated = true;
	}
}
