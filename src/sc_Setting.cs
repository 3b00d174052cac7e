/*
 * Keeps two icon sprites in step with the static mute flags in sc_MenuSoundManager. Start shows
 * each flag's current value, and HitBGMIcon or HitSoundEffectIcon flips one flag and its sprite
 * together. Button must hold the music icon at index 0 and the sound icon at index 1.
 */
using UnityEngine;

public class sc_Setting : MonoBehaviour {
	public bool On;
	private SpriteRenderer sprBGM, sprSoundEffect;
	public Sprite BGM_On, BGM_Off, SoundEffect_On, SoundEffect_Off;
	private Animator anim;
	public bool MenuSetting = true;
	public GameObject[] Button = new GameObject[2];

	// Use this for initialization
	void Start () {
		sprBGM = Button [0].GetComponent<SpriteRenderer> ();
		sprSoundEffect = Button [1].GetComponent<SpriteRenderer> ();

		if (sc_MenuSoundManager.mute_BGM) {
			sprBGM.sprite = BGM_Off;
		} else {
			sprBGM.sprite = BGM_On;
		}
		if (sc_MenuSoundManager.mute_SoundEffect) {
			sprSoundEffect.sprite = SoundEffect_Off;
		} else {
			sprSoundEffect.sprite = SoundEffect_On;
		}
	}

	/// <summary>
	/// The flag is static, so the change carries over to any later scene that reads
	/// sc_MenuSoundManager.
	/// </summary>
	public void HitBGMIcon(){
		if (sc_MenuSoundManager.mute_BGM) {
			sprBGM.sprite = BGM_On;
			sc_MenuSoundManager.mute_BGM = false;
		} else {
			sprBGM.sprite = BGM_Off;
			sc_MenuSoundManager.mute_BGM = true;
		}
	}
	
	public void HitSoundEffectIcon(){
		if (sc_MenuSoundManager.mute_SoundEffect) {
			sprSoundEffect.sprite = SoundEffect_On;
			sc_MenuSoundManager.mute_SoundEffect = false;
		} else {
			sprSoundEffect.sprite = SoundEffect_Off;
			sc_MenuSoundManager.mute_SoundEffect = true;
		}
	}
}
