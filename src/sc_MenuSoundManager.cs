using UnityEngine;

//Menu的BGM, 跟著中間的主題切換
public class sc_MenuSoundManager : MonoBehaviour {

	public static bool mute_BGM, mute_SoundEffect;
	//每個主題BGM的音量
	public static float[] AdjestVolume = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	//應該播放的主題
	public static int nextPlaying;
	public AudioClip[] BGMs = new AudioClip[7];
	private AudioSource music;
	private int playing = -1;

	void Start () {
		music = GetComponent<AudioSource> ();
		music.loop = true;
		//先播存檔的主題
		nextPlaying = PlayerPrefs.GetInt ("Theme");
	}

	void Update () {
		if (playing != nextPlaying) {
			playing = nextPlaying;
			music.clip = BGMs [playing];
			music.Play ();
		}
		music.volume = mute_BGM ? 0f : AdjestVolume [playing];
		sc_MenuGod.GM.sdManager.mute = mute_SoundEffect;
	}
}
