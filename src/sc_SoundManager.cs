using UnityEngine;

//遊戲音效與BGM, 掛在tag "SoundManager"的物件上
public class sc_SoundManager : MonoBehaviour {

	//BGM音量, OriginVolume為該主題的音量
	public static float volume_BGM = 1f, OriginVolume = 1f;
	//音效, 0:抓/放球 1:爆炸 4:按鈕 5,6:Super State 8:遊戲結束
	public AudioSource[] SoundEffects;
	private AudioSource music;

	void Start () {
		//clip由sc_ChangeSprite 15設定
		music = GetComponent<AudioSource> ();
		volume_BGM = OriginVolume;
		music.loop = true;
		music.Play ();
	}

	void Update () {
		music.volume = sc_MenuSoundManager.mute_BGM ? 0f : volume_BGM;
	}

	//pitch -1 倒著播
	public void PlaySoundEffect (int num, int pitch) {
		if (sc_MenuSoundManager.mute_SoundEffect) {
			return;
		}
		SoundEffects [num].pitch = pitch;
		SoundEffects [num].Play ();
	}
}
