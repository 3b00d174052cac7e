using UnityEngine;

// Menu music: follows the theme in the centre.
public class sc_MenuSoundManager : MonoBehaviour {

	public static bool mute_BGM, mute_SoundEffect;
	// Music volume of each theme.
	public static float[] AdjestVolume = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	// The theme whose music should play.
	public static int nextPlaying;
	public AudioClip[] BGMs = new AudioClip[7];
	private AudioSource music;
	private int playing = -1;

	void Start () {
		music = GetComponent<AudioSource> ();
		music.loop = true;
		// Starts with the saved theme.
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
