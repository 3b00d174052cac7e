using UnityEngine;

//設定面板按鈕的動畫: 大小與透明度, 以frame計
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
		//彈簧拉回1, 每frame衰減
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

	//frames個frame內淡入(true)或淡出(false)
	public void Fade (bool fadeIn, int frames) {
		fadeFrames = frames;
		fadeStep = (fadeIn ? 1f : -1f) / frames;
	}

	//從0彈出, force:拉力 startSpeed:起始速度
	public void PopUp (int force, int startSpeed) {
		alpha = 1;
		fadeFrames = 0;
		Bounce (force, startSpeed, 0);
	}

	//從startScale彈回1
	public void Bounce (int force, float startSpeed, float startScale) {
		this.force = force;
		speed = startSpeed;
		scale = startScale;
		springing = true;
	}
}
