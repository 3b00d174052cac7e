using UnityEngine;

public class sc_Burst : MonoBehaviour {
	public int colorNum = 3;
	public float size;
	private ParticleSystem.MainModule par;

	// Use this for initialization
	void Awake () {
		// size and colorNum must be set before Awake; colorNum indexes sc_God.MainGS.colors.
		par = GetComponent<ParticleSystem> ().main;
		
		// Adjust size
		var t = par.startSize;
		t.constant = size;
		par.startSize = t;

		// Adjust color
		Color c = sc_God.MainGS.colors [colorNum];
		par.startColor = c;
	}
}
