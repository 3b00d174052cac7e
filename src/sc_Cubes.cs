using UnityEngine;

//方塊, type 0:普通 1:加速 2:圓球 3:連接; 沒有GM的是CheckCube, 只會掉落
public class sc_Cubes : MonoBehaviour {
	public int type;
	//連接方塊的位置
	public int pos;
	public sc_God GM;
	public GameObject Burst, ExplodeRange;
	//scale 1時的爆炸半徑, 碰到球的距離, 危險線
	public float blastRadius = 1.5f, reach = 0.7f, dangerLine = -2.5f;
	private bool on, exploded;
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

		//在爆炸範圍內
		foreach (GameObject range in GameObject.FindGameObjectsWithTag ("ExplodeRange")) {
			if (Vector2.Distance (transform.position, range.transform.position) < sc_ExplodeRange.rangeScale * blastRadius) {
				Hit ();
				if (exploded) {
					return;
				}
				break;
			}
		}

		//碰到發射中的球就讓球爆炸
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

	//連接方塊第一次被炸到時打開, 全部打開後一起爆炸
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
		} else if (type == 2 && sc_ExplodeRange.rangeScale <= 2) {
			//連鎖爆炸; power blast已清全畫面, 新的範圍會重設共用的rangeScale
			Instantiate (ExplodeRange, transform.position, Quaternion.identity);
		} else if (type == 3) {
			sc_God.inGameConnect--;
			sc_God.openConnect--;
			sc_God.ConnectPos [pos] = false;
		}
		Destroy (gameObject);
	}

	//閃爍time秒
	public void Flash (float time) {
		flashTime = time;
	}
}
