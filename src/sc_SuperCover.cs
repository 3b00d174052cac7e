/*
 * Moves a black sprite's alpha toward the static targetAlpha at speed per second, so other code
 * fades the cover by setting that value. Awake resets the target to 0.
 */
using UnityEngine;

public class sc_SuperCover : MonoBehaviour {
	public static float targetAlpha;
	private float alpha;
	private SpriteRenderer spr;
	public float speed = 5;

	// Use this for initialization
	void Awake () {
		targetAlpha = 0;
		spr = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Within 0.01 of the target neither branch runs, which stops jitter, and a step that
		// crosses into that band snaps alpha to the target.
		if (alpha <= targetAlpha - 0.01f) {
			alpha += speed * Time.deltaTime;
			if (alpha > targetAlpha - 0.01f) {
				alpha = targetAlpha;
			}
			spr.color = new Color (0, 0, 0, alpha);
		} else if (alpha >= targetAlpha + 0.01f) {
			alpha -= speed * Time.deltaTime;
			if (alpha < targetAlpha + 0.01f) {
				alpha = targetAlpha;
			}
			spr.color = new Color (0, 0, 0, alpha);
		}
	}
}
