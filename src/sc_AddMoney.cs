/*
 * Shows a floating money label that slides sideways by dx and fades in, holds, then fades out.
 * ShowMoney sets the text and resets the timer t to 0, and Update moves it toward 1 while it is
 * below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_AddMoney : MonoBehaviour {
	public float dx = -1f;
	public float speed = 0.5f;
	private Vector2 Origin, target;
	private Text txt;
	/// <summary>
	/// Starting above 1 keeps Update idle until ShowMoney resets t.
	/// </summary>
	private float t = 1.1f;

	// Use this for initialization
	void Start () {
		txt = GetComponentInChildren<Text> ();
		Origin = transform.position;
		target = Origin + new Vector2 (dx, 0);
		txt.color = new Color (1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (t < 1) {
			t += speed * Time.deltaTime;

			transform.position = Vector2.Lerp(Origin, target, t);

			Color col = txt.color;
			if (t < 0.2f) {
				// Alpha rises over the first fifth of t, so at t = 0.1 it is 0.5, and stays at 1
				// until t passes 0.8.
				col.a = Mathf.Lerp(0, 1, t * 5);
			} else if (t > 0.8f) {
				col.a = Mathf.Lerp(1, 0, (t - 0.8f) * 5);
			}

			txt.color = col;
		}
	}

	public void ShowMoney(int value){
		if (value > 0) {
			txt.text = "+" + value.ToString ();
		} else {
			txt.text = value.ToString ();
		}
		t = 0;
	}
}
