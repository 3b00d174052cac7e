/*
 * Shows the continue prompt and runs it as a timed state machine in Update. In state 0 it only
 * watches for a mouse release or the first touch ending, both routed through TouchButton. A Yes or
 * No hit sets the animator's Yes_or_No value, plays sound 4 and picks the next state. Yes with a
 * rewarded video ready sets sc_God.showContinueAd, spawns the explosion, then waits for sc_God to
 * reach game state -1 before asking sc_Ads for the ad. No, or Yes with no ad ready, sends GM to
 * state 2 and removes the panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_ContinueAd : MonoBehaviour {
	
	public GameObject ContinueExplode;
	public GameObject God;
	public sc_God GM;
	//狀態，0:詢問, 1:看廣告, 2:拒絕, 3:廣告未準備, -1:等待播放廣告, -2:已播放廣告
	private int state = 0;
	public Animator anim;
	private sc_SoundManager sdManager;
	/// <summary>
	/// One timer serves every timed state; it is zeroed on the step from 1 to -1, so the one-second
	/// wait in -1 starts fresh after the explosion spawns.
	/// </summary>
	private float destroyTimer;
	/// <summary>
	/// Keeps the No branch from calling ChangeGameState(2) again on the frames before the object is
	/// destroyed at 0.6 seconds.
	/// </summary>
	private bool changed = false;


	// Use this for initialization
	void Start () {

		GM = God.GetComponent<sc_God>();
		anim = GetComponent<Animator>();
		sdManager = GM.SoundManager.GetComponent<sc_SoundManager>();

	}
	
	// Update is called once per frame
	void Update () {

		if (state == 0) {
			
			if (sc_MenuGod.TouchMode) {
				CheckTouch ();
			} else {
				CheckMouse ();
			}

		} else if (state == -1 && sc_God.GameState == -1) {
			
			// Counts only while sc_God.GameState is -1, which sc_God sets after its 0.5-second
			// explosion wait when showContinueAd is true; moving to -2 stops this branch, so the
			// ad is requested once.
			destroyTimer += Time.deltaTime;
			if (destroyTimer >= 1f) {
				state = -2;
				God.GetComponent<sc_Ads> ().ShowRewardedAd ();
			}

		} else if (state == 1) {
			
			destroyTimer += Time.deltaTime;

			if (destroyTimer >= 0.8f) {
				GameObject explode = Instantiate (ContinueExplode, new Vector2 (0f, -3.65f), Quaternion.identity);
				explode.GetComponent<sc_ContinueExplode> ().GM = GM;
				state = -1;
				destroyTimer = 0f;
			}

		} else if (state == 2) {
			
			destroyTimer += Time.deltaTime;
			if (destroyTimer >= 0.3f && !changed) {
				changed = true;
				GM.ChangeGameState (2);
			} else if (destroyTimer >= 0.6f) {
				Destroy (gameObject);
			}

		} else if (state == 3) {
			
			destroyTimer += Time.deltaTime;
			// The first branch is empty, so this state leaves through the second once destroyTimer
			// passes 2.1 seconds, moving GM to state 2 and removing the panel.
			if (destroyTimer >= 5f && !changed) {

			} else if (destroyTimer >= 2.1f) {
				changed = true;
				GM.ChangeGameState (2);
				Destroy (gameObject);
			}

		}
	
	}

	void CheckMouse () {
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit2D hit = TouchButton (Input.mousePosition, 5);
			if (hit.collider != null) {
				if (hit.collider.tag == "Button_Yes") {
					//可以播广告
					if (Advertisement.IsReady ("rewardedVideo")) {
						anim.SetInteger ("Yes_or_No", 1);
						sc_God.showContinueAd = true;
						sdManager.PlaySoundEffect (4, 1);
						state = 1;
					} else {
						anim.SetInteger ("Yes_or_No", 2);
						sdManager.PlaySoundEffect (4, 1);
						state = 3;
					}
				} else if (hit.collider.tag == "Button_No") {
					anim.SetInteger ("Yes_or_No", -1);
					sdManager.PlaySoundEffect (4, 1);
					state = 2;
				}
			}
		}
	}

	void CheckTouch () {
		if (Input.touchCount > 0) {
			if (Input.touches [0].phase == TouchPhase.Ended) {
				RaycastHit2D hit = TouchButton (Input.touches [0].position, 5);
				if (hit.collider != null) {
					if (hit.collider.tag == "Button_Yes") {
						if (Advertisement.IsReady ("rewardedVideo")) {
							anim.SetInteger ("Yes_or_No", 1);
							sc_God.showContinueAd = true;
							sdManager.PlaySoundEffect (4, 1);
							state = 1;
						} else {
							anim.SetInteger ("Yes_or_No", 2);
							sdManager.PlaySoundEffect (4, 1);
							state = 3;
						}
					} else if (hit.collider.tag == "Button_No") {
						anim.SetInteger ("Yes_or_No", -1);
						sdManager.PlaySoundEffect (4, 1);
						state = 2;
					}
				}
			}
		}
	}

	//以下变量用於檢測touch
	private RaycastHit2D TouchButton (Vector2 Pos, int maskNum) {
		//射線初始化§設定detect的layer(mask) = sometouch
		Ray ray = Camera.main.ScreenPointToRay (Pos);
		// maskNum 5 gives mask 32, so only colliders on layer 5 are hit, within 10 units along the
		// camera ray.
		int layer = 1 << maskNum;
		//射線偵測hit資訊
		RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction, 10f, layer);
		return hit;
	}
}
