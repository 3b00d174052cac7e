using UnityEngine;

// After the continue ad is accepted: a power blast clears and scores the cubes on screen, then the round-over state follows.
public class sc_ContinueExplode : MonoBehaviour {
	public sc_God GM;
	public GameObject ExplodeRange;
	public float blastTime = 1.5f;
	private float timer;

	void Start () {
		sc_God.powerBall = true;
		Instantiate (ExplodeRange, transform.position, Quaternion.identity);
	}

	void Update () {
		timer += Time.deltaTime;
		if (timer >= blastTime) {
			GM.ChangeGameState (2);
			Destroy (gameObject);
		}
	}
}
