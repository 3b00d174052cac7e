using UnityEngine;

public class sc_DestroySelf : MonoBehaviour {
	public float DestroyTime;
	private float timer;

	// Update is called once per frame
	void Update () {
		// The object is destroyed on the frame after the timer reaches DestroyTime. A DestroyTime
		// of 0 destroys it on the first Update.
		if (timer >= DestroyTime) {
			Destroy (gameObject);
		} else {
			timer += Time.deltaTime;
		}
	}
}
