using UnityEngine;

// A cube. type 0: normal, 1: speed, 2: circle, 3: connect. Without GM it is the check cube, which only falls.
public class sc_Cubes : MonoBehaviour {
	public int type;
	// Column of a connect cube.
	public int pos;
	public sc_God GM;
	public GameObject Burst, ExplodeRange;
	// Blast radius at range scale 1, reach of a launched ball, danger line.
	public float blastRadius = 1.5f, reach = 0.5f, dangerLine = -2.5f;
	private bool on, exploded;
	// Scale of the blast range checked last; the one that hit it once exploded.
	private float hitScale;
	private float flashTime;
	private SpriteRenderer spr;

	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
	}

	void Start () {
		if (type == 3) {
			sc_God.inGameConnect++;
			sc_God.ConnectPos [pos] = true;
		}
	}

	void Update () {
		if (sc_God.GameState == 0) {
			transform.Translate (0, sc_God.CubeSpeed, 0);
		}
		if (GM == null || exploded) {
			return;
		}
		if (flashTime > 0) {
			flashTime -= Time.deltaTime;
			spr.enabled = flashTime <= 0 || (int)(flashTime * 10) % 2 == 0;
		}

		// Inside a blast.
		foreach (GameObject range in GameObject.FindGameObjectsWithTag ("ExplodeRange")) {
			hitScale = range.GetComponent<sc_ExplodeRange> ().scale;
			if (Vector2.Distance (transform.position, range.transform.position) < hitScale * blastRadius) {
				Hit ();
				if (exploded) {
					return;
				}
				break;
			}
		}

		// A launched ball that reaches it explodes.
		foreach (GameObject ball in GameObject.FindGameObjectsWithTag ("Ball")) {
			sc_T_Ball myBall = ball.GetComponent<sc_T_Ball> ();
			if (myBall.state == 2 && Vector2.Distance (transform.position, ball.transform.position) < reach) {
				myBall.state = 3;
			}
		}

		if (sc_God.GameState == 0 && transform.position.y <= dangerLine) {
			GM.ChangeGameState (1);
		}
	}

	// A connect cube turns on at its first blast; once all are on they all explode.
	void Hit () {
		if (type != 3) {
			Explode ();
		} else if (!on) {
			on = true;
			spr.sprite = sc_God.MainGS.ConnectCube_On;
			sc_God.openConnect++;
			GM.ConnectFlash ();
			if (sc_God.openConnect == sc_God.inGameConnect) {
				foreach (GameObject cube in GameObject.FindGameObjectsWithTag ("connectCube")) {
					sc_Cubes connect = cube.GetComponent<sc_Cubes> ();
					if (connect.on) {
						connect.Explode ();
					}
				}
			}
		}
	}

	private void Explode () {
		if (exploded) {
			return;
		}
		exploded = true;
		sc_God.Score++;
		Instantiate (Burst, transform.position, Quaternion.identity);
		if (type == 1) {
			GM.SpeedUp (true);
		} else if (type == 2 && hitScale <= 2) {
			// A chain; not in a power blast, which clears the screen anyway.
			Instantiate (ExplodeRange, transform.position, Quaternion.identity);
		} else if (type == 3) {
			sc_God.inGameConnect--;
			sc_God.openConnect--;
			sc_God.ConnectPos [pos] = false;
		}
		Destroy (gameObject);
	}

	// Blinks for time seconds.
	public void Flash (float time) {
		flashTime = time;
	}
}
