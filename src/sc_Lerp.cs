/*
 * Eases the object toward a target and fades its alpha. Each frame the object moves by the
 * fraction moveSpeed times deltaTime of the gap left, and snaps once within 0.005. The alpha moves
 * linearly at fadeSpeed per second.
 */
using UnityEngine;
using UnityEngine.UI;

// Moves toward a target and fades its sprite (or text) in or out.
public class sc_Lerp : MonoBehaviour {
	public bool moving;
	private Vector2 target;
	private float moveSpeed, fadeSpeed, alpha;
	private bool fading, fadeIn;
	private SpriteRenderer spr;
	private Text txt;

	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
		txt = GetComponent<Text> ();
	}

	void Update () {
		if (moving) {
			transform.position = Vector2.Lerp (transform.position, target, moveSpeed * Time.deltaTime);
			if (Vector2.Distance (transform.position, target) < 0.005f) {
				transform.position = target;
				moving = false;
			}
		}
		if (fading) {
			alpha = Mathf.Clamp01 (alpha + (fadeIn ? fadeSpeed : -fadeSpeed) * Time.deltaTime);
			// Fading stops at 0 or 1; speed 2 fades fully in half a second.
			fading = alpha > 0 && alpha < 1;
			SetAlpha (alpha);
		}
	}

	public void StartMoving (Vector2 targetPos, float speed) {
		target = targetPos;
		moveSpeed = speed;
		moving = true;
	}

	// true fades in from clear, false fades out.
	public void StartFading (bool fade_in, float speed) {
		fadeIn = fade_in;
		fadeSpeed = speed;
		alpha = fade_in ? 0f : 1f;
		fading = true;
		SetAlpha (alpha);
	}

	private void SetAlpha (float a) {
		// A sprite takes precedence; the text is faded only when there is no renderer.
		if (spr != null) {
			Color c = spr.color;
			c.a = a;
			spr.color = c;
		} else if (txt != null) {
			Color c = txt.color;
			c.a = a;
			txt.color = c;
		}
	}
}
