using UnityEngine;

// The host's part of the engine: the one animation the menu needs, a lock's. Its Yes and No
// (children 6 and 7) show and can be tapped only while its Animator's "state" is 1 (asking).
// They stay active, as sc_MenuGod indexes the lock's sprites; their renderer and collider switch.
public class LockAnimation : MonoBehaviour {

	void Update () {
		bool asking = GetComponent<Animator> ().GetInteger ("state") == 1;
		for (int i = 6; i < 8; i++) {
			transform.GetChild (i).GetComponent<SpriteRenderer> ().enabled = asking;
			transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = asking;
		}
	}
}
