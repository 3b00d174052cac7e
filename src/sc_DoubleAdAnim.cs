/*
 * Animates an offer panel through a state machine. State 0 bobs the panel, state 1 presses it and
 * then asks the sc_Ads component on God for a rewarded ad, state 2 shrinks and fades it, and state
 * 4 grows the no-ad sprite into view. Update writes the scale and both alphas every frame,
 * whatever the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_DoubleAdAnim : MonoBehaviour {
	// state : -1 = wait for show, 0 = wait for answer, 1 = playAd, 2 = dont (game over), 3 = wait for ouput, 4 = finish , 5 = idle

	public GameObject God;
	public int state = -1;
	/// <summary>
	/// These flags make the entry setup of states 1 and 2 run only once.
	/// </summary>
	private bool activate1, activate2;
	private float speed = 0.1f, scale = 1, ds, alpha0 = 1, alpha1;
	private SpriteRenderer offerSpr,noAdSpr;
	private Text amountTxt;

	void Start () {
		state = -1;
		offerSpr = transform.GetChild (0).GetComponent<SpriteRenderer> ();
		amountTxt = GetComponentInChildren<Text> ();
		noAdSpr = transform.GetChild (2).GetComponent<SpriteRenderer> ();
		noAdSpr.color = new Color (1, 1, 1, 0);
	}

	void Update () {
		if (state == 0) {
			IdleAnim();
		} else if (state == 1) {
			if(!activate1){
				activate1 = true;
				scale = 1.05f;
				speed = 2;
			}
			PlayAnim();
		} else if (state == 2) {
			if(!activate2){
				activate2 = true;
				scale = 1;
				speed = 1;
			}
			NoAdAnim();
		} else if (state == 4) {
			ShowText();
		}

		transform.localScale = new Vector2 (scale, scale);
		Color col = new Color (1, 1, 1, alpha0);
		amountTxt.color = col;
		offerSpr.color = col;
		noAdSpr.color = new Color (1, 1, 1, alpha1);
	}

	void IdleAnim(){
		scale += speed * Time.deltaTime;
		// Speed is pulled back toward scale 1 like a spring, so at scale 1.02 speed drops by 0.02
		// each frame.
		speed += 1 - scale;
	}

	void PlayAnim(){
		scale += speed * Time.deltaTime;
		if (scale <= 1) {
			scale = 1;
			state = 3;
			God.GetComponent<sc_Ads>().ShowRewardedAd();
		} else {
			// Braking grows with overshoot, so from 1.05 at speed 2 the scale rises, falls back to
			// 1 and triggers the ad once.
			speed -= 0.15f + (scale - 1) * 2.5f;
		}
	}

	void NoAdAnim(){
		scale += speed * Time.deltaTime;
		if (scale <= 0) {
			scale = 0.4f;
			alpha0 = 0;
			state = 4;
		} else {
			// ds grows by 0.03 each frame, so the shrink speeds up, and below scale 1 alpha0
			// follows the scale to fade.
			ds += 0.03f;
			speed -= ds;

			if(scale < 1){
				alpha0 = scale;
			}
		}
	}

	void ShowText(){
		// Scale eases toward 1.1 so it crosses 1 in finite time; from 0.4, alpha1 starts at 0.14.
		scale += (1.1f - scale) * 12f * Time.deltaTime;
		if (scale >= 1) {
			alpha1 = 1;
			scale = 1;
			state = 5;
		} else {
			alpha1 = (scale - 0.3f) * 1.4f;
		}
	}
}
