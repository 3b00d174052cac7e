/*
 * Drifts left 0.2 units per second and jumps 10 units right once x drops below -5, so it loops.
 */
using UnityEngine;

public class sc_ChineseCloud : MonoBehaviour {

	void Update () {
		transform.Translate (-0.2f * Time.deltaTime, 0, 0);
		if (transform.position.x < -5) {
			transform.Translate (10, 0, 0);
		}
	}
}
