/*
 * Runs a menu options popup through spawning, active and closing states. OpenClose(true) fades two
 * child buttons, enables three colliders and pops up children 2 to 4. In the active state, a
 * released touch or mouse click is raycast against layer 10 to toggle music or sound, or to start
 * the tutorial through sc_MenuGod.GM. A tap on nothing, or OpenClose(false), disables the
 * colliders, fades the buttons and sets sc_MenuGod.GM.state to 1 after 11 frames.
 */
using UnityEngine;

public class sc_MenuOption : MonoBehaviour {
	// state : 0 = nothing 1 = spawning 2 = active 3 = despawning
	private int state, step;
	/// <summary>
	/// The first five children must carry sc_ButtonAnim, and children 2 to 4 also hold the
	/// colliders at indices 0 to 2.
	/// </summary>
	private sc_ButtonAnim[] ButtonAnims = new sc_ButtonAnim[5];
	private BoxCollider2D[] buttonColliders = new BoxCollider2D[3];
	private sc_Setting setting;

	// Use this for initialization
	void Start () {
		setting = GetComponent<sc_Setting> ();

		for (int i = 0; i < 5; i++) {
			ButtonAnims [i] = transform.GetChild (i).GetComponent<sc_ButtonAnim> ();
			if (i >= 2) {
				buttonColliders [i - 2] = transform.GetChild (i).GetComponent<BoxCollider2D> ();
				buttonColliders [i - 2].enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			// step counts frames, so the buttons pop on the 5th, 15th and 20th Update and the
			// state turns active on the 21st.
			step += 1;
			if (step == 5) {
				ButtonAnims[2].PopUp(12, -1);
			} else if (step == 15) {
				ButtonAnims[3].PopUp(12, -1);
			} else if (step == 20) {
				ButtonAnims[4].PopUp(12, -1);
			} else if (step > 20) {
				state = 2;
			}
		} else if (state == 2) {
			// on mobile
			if (sc_MenuGod.TouchMode) {
				if (Input.touchCount != 0) {
					Touch MyTouch = Input.touches [0];
					// Only the first touch is checked, and only on the frame it ends.
					if (MyTouch.phase == TouchPhase.Ended) {
						TouchedButton (MyTouch.position);
					}
				}
			} else { // on pc
				if(Input.GetMouseButtonUp(0)){
					TouchedButton(Input.mousePosition);
				}
			}
		} else if (state == 3) {
			step += 1;
			if (step == 11) {
				sc_MenuGod.GM.state = 1;
				state = 0;
			}
		}
	}

	private void ButtonEnable(bool enable){
		for (int i = 0; i < 3; i++) {
			buttonColliders[i].enabled = enable;
		}
	}

	private void TouchedButton(Vector2 Pos){
		// is in this button?
		Vector3 tpos = Camera.main.ScreenPointToRay (Pos).origin;
		Vector3 dir = Camera.main.ScreenPointToRay (Pos).direction;
		// The layer mask limits the raycast to layer 10.
		int layerM = 1 << 10;
		RaycastHit2D hit = Physics2D.Raycast(tpos, dir, 10f, layerM);
		if (hit.collider != null) {
			sc_MenuGod.GM.sdManager.Play();
			if (hit.collider.tag == "Mute_BGM") {
				ButtonAnims[3].Bounce(4, -0.8f, 1.1f);
				setting.HitBGMIcon();
			} else if (hit.collider.tag == "Mute_SoundEffect") {
				ButtonAnims[4].Bounce(4, -0.8f, 1.1f);
				setting.HitSoundEffectIcon();
			} else {
				ButtonAnims [2].Bounce (4, -0.8f, 1.1f);
				state = 4;
				sc_MenuGod.GM.nextScene = "scene Tutorial";
				sc_MenuGod.GM.state = 2;
				sc_SoundManager.OriginVolume = sc_MenuSoundManager.AdjestVolume [0];
			}
		} else {
			OpenClose(false);
		}
	}

	public void OpenClose(bool open){
		if (open) {
			ButtonEnable(true);
			state = 1;
			step = 0;
			ButtonAnims[0].Fade(false, 5);
			ButtonAnims[1].Fade(true, 5);
		} else {
			ButtonEnable(false);
			state = 3;
			step = 0;
			ButtonAnims[0].PopUp(14, -2);
			ButtonAnims[1].Fade(false, 5);
			ButtonAnims[2].Fade(false, 5);
			ButtonAnims[3].Fade(false, 5);
			ButtonAnims[4].Fade(false, 5);
		}
	}
}
