using UnityEngine;

// Settings panel buttons: scale and alpha, animated frame by frame.
public class sc_ButtonAnim : MonoBehaviour {
	private SpriteRenderer spr;
	private float scale, alpha, speed, force, fadeStep;
	private int fadeFrames;
	private bool springing;

	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
		scale = transform.localScale.x;
		alpha = spr.color.a;
	}

	void Update () {
		// A spring pulls the scale back to 1 and loses speed every frame.
		if (springing) {
			scale += speed * Time.deltaTime;
			speed = (speed + (1 - scale) * force) * 0.85f;
			if (Mathf.Abs (1 - scale) < 0.005f && Mathf.Abs (speed) < 0.05f) {
				scale = 1;
				springing = false;
			}
		}
		if (fadeFrames > 0) {
			fadeFrames--;
			alpha = Mathf.Clamp01 (alpha + fadeStep);
		}
		transform.localScale = new Vector2 (scale, scale);
		Color c = spr.color;
		c.a = alpha;
		spr.color = c;
	}

	// Fades in (true) or out (false) over that many frames.
	public void Fade (bool fadeIn, int frames) {
		fadeFrames = frames;
		fadeStep = (fadeIn ? 1f : -1f) / frames;
	}

	// Springs up from scale 0: force pulls it to 1, startSpeed is its first speed.
	public void PopUp (int force, int startSpeed) {
		alpha = 1;
		fadeFrames = 0;
		Bounce (force, startSpeed, 0);
	}

	// Springs back from startScale to 1.
	public void Bounce (int force, float startSpeed, float startScale) {
		this.force = force;
		speed = startSpeed;
		scale = startScale;
		springing = true;
	}
}
