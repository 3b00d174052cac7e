using UnityEngine;

// Game sound effects and music, on the object tagged "SoundManager".
public class sc_SoundManager : MonoBehaviour {

	// Music volume; OriginVolume is the theme's own volume.
	public static float volume_BGM = 1f, OriginVolume = 1f;
	// Effects: 0 grab/release, 1 explosion, 4 button, 5 and 6 super state, 8 round over.
	public AudioSource[] SoundEffects;
	private AudioSource music;

	void Start () {
		// The clip is set by sc_ChangeSprite 15; each round starts at the theme's volume.
		music = GetComponent<AudioSource> ();
		volume_BGM = OriginVolume;
		music.loop = true;
		music.Play ();
	}

	void Update () {
		music.volume = sc_MenuSoundManager.mute_BGM ? 0f : volume_BGM;
	}

	// A pitch of -1 plays the effect backwards.
	public void PlaySoundEffect (int num, int pitch) {
		if (sc_MenuSoundManager.mute_SoundEffect) {
			return;
		}
		SoundEffects [num].pitch = pitch;
		SoundEffects [num].Play ();
	}
}
