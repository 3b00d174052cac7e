using UnityEngine;

// Tutorial ball. state 0: rests, 1: held, 2: launched, 3: explodes, 4: waits for its range to go.
public class sc_T_Ball : MonoBehaviour {
	public int state;
	public GameObject MyRange;
	// Launch speed; at the top of the screen it explodes.
	public float speed = 12f, top = 5f;

	void Update () {
		switch (state) {
		case 0:
		case 1:
			transform.position = sc_T_TouchPoint.BallPoint;
			if (MyRange != null) {
				if (state == 0) {
					// Let go: its range is dropped.
					Destroy (MyRange);
					MyRange = null;
				} else if (MyRange.activeSelf) {
					// Held: the range stays off, under the ball.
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
			// The turn ends once sc_DestroySelf has removed the range.
			if (MyRange == null) {
				EndTurn ();
				Destroy (gameObject);
			}
			break;
		}
	}

	// The tutorial is over.
	protected virtual void EndTurn () {
		sc_T_God.GameState = 1;
	}
}
