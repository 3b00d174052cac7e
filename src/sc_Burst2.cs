/*
 * Sizes and colours a particle burst from the scale sc_ExplodeRange stored last, and destroys
 * itself when that scale is above 2.
 */
using UnityEngine;

public class sc_Burst2 : MonoBehaviour {
	public int colorNum;
	private ParticleSystem.MainModule par;
	private float size;

	// Use this for initialization
	void Awake () {
		// Scales up to 0.3 get a fixed 1.35, and up to 2 the size is 4.5 times the scale, so 1
		// gives 4.5.
		if (sc_ExplodeRange.rangeScale <= 0.3f) {
			size = 1.35f;
		} else if (sc_ExplodeRange.rangeScale <= 2) {
			size = sc_ExplodeRange.rangeScale * 4.5f;
		} else {
			Destroy(gameObject);
		}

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
