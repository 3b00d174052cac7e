/*
 * Grows an explosion ring and fires particle effects when it reaches full size. Normally the ring
 * scales from 0.08 to 1 with accelerating speed, plays a sound and spawns Effect once. When
 * sc_God.powerBall is set, it grows to 1.3 instead and spawns Effect2 again and again. Each spawn
 * stores this ring's scale in the static rangeScale and briefly darkens the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_ExplodeRange : MonoBehaviour {
	/// <summary>
	/// The scale of the range that sparkled last; sc_Burst2 reads it when spawned to size its
	/// particles.
	/// </summary>
	public static float rangeScale;
	// This range's own scale.
	public float scale;
	public GameObject Effect,Effect2;
	private sc_SoundManager sdManager;
	public int state;
	private float fakeRange;
	private float ScaleSpeed = 0.15f;
	private SpriteRenderer spr;
	private Color OriginalColor;
	private float t,t2;

	// Use this for initialization
	void Awake () {
		scale = 0.08f;
		transform.localScale = new Vector2(scale, scale);
		spr = GetComponent<SpriteRenderer> ();
		spr.sprite = sc_God.MainGS.Explosion;
		OriginalColor = spr.color;
		sdManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<sc_SoundManager> ();

		// The flag is cleared here or in the first Update, so only one range takes power mode each
		// time it is set.
		if (sc_God.powerBall) {
			scale = 6;
			state = -1;
			ScaleSpeed = 2;
			sc_God.powerBall = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (sc_God.powerBall) {
			scale = 6;
			state = -1;
			ScaleSpeed = 2;
			sc_God.powerBall = false;
		}

		if (state == 0) {
			if (scale < 1) {
				scale += Time.deltaTime * ScaleSpeed;
				ScaleSpeed += Time.deltaTime * 3;
			} else {
				sdManager.PlaySoundEffect(1,1);
				scale = 1;
				state = 1;
				Sparckle (-1);
			}
			transform.localScale = new Vector2 (scale, scale);
		} else if (state == -1) {
			if(fakeRange < 1.3f){
				fakeRange += Time.deltaTime * ScaleSpeed;
				ScaleSpeed += Time.deltaTime * 3;
				if(fakeRange >= 1.3f){
					fakeRange = 1.3f;
					// Reaching 1.3 schedules a repeat after 0.9 seconds, and each repeat schedules
					// the next one after 1 second while the state stays -1.
					Sparckle(0.9f);
				}
				transform.localScale = new Vector2 (fakeRange, fakeRange);
			}

			if (t2 > 0) {
				t2 -= Time.deltaTime;
				if (t2 <= 0) {
					Sparckle(1);
				}
			}
		}

		if (t > 0) {
			// t counts down from 0.5, and t * 2 turns it into a 0 to 1 blend, so the sprite starts
			// black and returns to its own colour in half a second.
			spr.color = Color.Lerp (OriginalColor, new Color (0, 0, 0, 1), t * 2);
			t -= Time.deltaTime;
			if (t < 0) {
				t = 0;
			}
		}

	}

	void Sparckle(float LoopT){
		// rangeScale is set before Instantiate, so the spawned effect's Awake reads this range's
		// scale.
		rangeScale = scale;
		t = 0.5f;

		if (LoopT > 0) {
			Instantiate(Effect2, transform.position, Quaternion.identity, transform);
			t2 = LoopT;
		} else {
			Instantiate(Effect, transform.position, Quaternion.identity, transform);
		}
	}
}
