using UnityEngine;

//教學的球, 狀態 0:靜止 1:拿著 2:發射 3:爆炸 4:等爆炸範圍結束
public class sc_T_Ball : MonoBehaviour {
	public int state;
	public GameObject MyRange;
	//發射速度, 到畫面頂端就爆炸
	public float speed = 12f, top = 5f;

	void Update () {
		switch (state) {
		case 0:
		case 1:
			transform.position = sc_T_TouchPoint.BallPoint;
			if (MyRange != null) {
				if (state == 0) {
					//放開了, 丟掉爆炸範圍
					Destroy (MyRange);
					MyRange = null;
				} else if (MyRange.activeSelf) {
					//拿著時爆炸範圍關著跟著球
					MyRange.SetActive (false);
					MyRange.transform.parent = transform;
				}
			}
			break;
		case 2:
			transform.Translate (0, speed * Time.deltaTime, 0);
			if (transform.position.y >= top) {
				state = 3;
			}
			break;
		case 3:
			MyRange.transform.parent = null;
			MyRange.transform.position = transform.position;
			MyRange.SetActive (true);
			GetComponent<SpriteRenderer> ().enabled = false;
			state = 4;
			break;
		case 4:
			//爆炸範圍由sc_DestroySelf刪掉後才結束
			if (MyRange == null) {
				EndTurn ();
				Destroy (gameObject);
			}
			break;
		}
	}

	//教學結束
	protected virtual void EndTurn () {
		sc_T_God.GameState = 1;
	}
}
