using UnityEngine;

//看continue ad後的爆炸: power blast清掉畫面上的方塊並計分, 之後進入爆炸動畫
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
