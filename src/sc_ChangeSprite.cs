/*
 * Applies one shared asset from sc_God.MainGS to this object on Awake, chosen by ChangeNum, then
 * removes the component. Values 0 to 9 pick a sprite, 10 to 14 pick a colour for the Text or the
 * SpriteRenderer depending on isText, and 15 sets the AudioSource clip. Any other value changes
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_ChangeSprite : MonoBehaviour {
	public int ChangeNum;
	public bool isText;
	private SpriteRenderer spr;
	private Text txt;

	void Awake () {
		// Only the component matching isText is fetched, so the sprite cases 0 to 9 need isText
		// false, since spr is left unset otherwise.
		if (isText) {
			txt = GetComponent<Text>();
		} else {
			spr = GetComponent<SpriteRenderer>(); 
		}

		switch (ChangeNum) {
		case 0:
			spr.sprite = sc_God.MainGS.NormalCube;
			break;
		case 1:
			spr.sprite = sc_God.MainGS.ConnectCube_Off;
			break;
		case 2:
			spr.sprite = sc_God.MainGS.ConnectCube_On;
			break;
		case 3:
			spr.sprite = sc_God.MainGS.SpeedCube;
			break;
		case 4:
			spr.sprite = sc_God.MainGS.CircleCube;
			break;
		case 5:
			spr.sprite = sc_God.MainGS.BigGear;
			break;
		case 6:
			spr.sprite = sc_God.MainGS.SmallGear;
			break;
		case 7:
			spr.sprite = sc_God.MainGS.Explosion;
			break;
		case 8:
			spr.sprite = sc_God.MainGS.Ball;
			break;
		case 9:
			spr.sprite = sc_God.MainGS.BackGround;
			break;
		case 10:
			if (isText) {
				// The colour index is ChangeNum minus 10, so 12 reads colors[2].
				txt.color = sc_God.MainGS.colors [ChangeNum - 10];
			} else {
				spr.color = sc_God.MainGS.colors [ChangeNum - 10];
			}
			break;
		case 11:
			if (isText) {
				txt.color = sc_God.MainGS.colors [ChangeNum - 10];
			} else {
				spr.color = sc_God.MainGS.colors [ChangeNum - 10];
			}
			break;
		case 12:
			if (isText) {
				txt.color = sc_God.MainGS.colors [ChangeNum - 10];
			} else {
				spr.color = sc_God.MainGS.colors [ChangeNum - 10];
			}
			break;
		case 13:
			if (isText) {
				txt.color = sc_God.MainGS.colors [ChangeNum - 10];
			} else {
				spr.color = sc_God.MainGS.colors [ChangeNum - 10];
			}
			break;
		case 14:
			if (isText) {
				txt.color = sc_God.MainGS.colors [ChangeNum - 10];
			} else {
				spr.color = sc_God.MainGS.colors [ChangeNum - 10];
			}
			break;
		case 15:
			GetComponent<AudioSource> ().clip = sc_God.MainGS.BGM;
			break;
		}

		// Only this component is destroyed, not the GameObject, so the applied sprite, colour or
		// clip stays.
		Destroy (GetComponent<sc_ChangeSprite> ());
	}
}
