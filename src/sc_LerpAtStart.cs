/*
 * On Start, passes its settings to the sc_Lerp on the same object: a move if move is set, and a
 * fade if fade is 1 (true) or -1 (false). Then it removes itself.
 */
using UnityEngine;

public class sc_LerpAtStart : MonoBehaviour {
	public bool move;
	public float moveSpeed;
	public Vector2 targetPos;
	public int fade;
	public float fadeSpeed;

	// Use this for initialization
	void Start () {
		if (move) {
			GetComponent<sc_Lerp> ().StartMoving (targetPos, moveSpeed);
		}
		if(fade == 1){
			GetComponent<sc_Lerp> ().StartFading (true, fadeSpeed);
		} else if(fade == -1) {
			GetComponent<sc_Lerp> ().StartFading (false, fadeSpeed);
		}

		Destroy(GetComponent<sc_LerpAtStart> ());
	}
}
