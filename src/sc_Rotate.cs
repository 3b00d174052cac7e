/*
 * Spins about z at RotateSpeed degrees per second, scaled by deltaTime.
 */
using UnityEngine;

public class sc_Rotate : MonoBehaviour {
	public float RotateSpeed;

	void Update () {
		transform.Rotate (0, 0, RotateSpeed * Time.deltaTime);
	}
}
