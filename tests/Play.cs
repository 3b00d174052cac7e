using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the example's host, each start with a PlayerPrefs file of its own.
static class Play {

	static string path;

	//prefs: "Key=value" pairs split by spaces
	public static string Start (string prefs, int seed = 1) {
		path = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
		File.WriteAllText (path, prefs.Replace (' ', '\n'));
		return Restart (seed);
	}

	//starts again on the same PlayerPrefs file
	public static string Restart (int seed = 1) {
		Environment.SetEnvironmentVariable ("PLAYERPREFS_PATH", path);
		UnityEngine.Random.InitState (seed);
		sc_MenuSoundManager.mute_BGM = sc_MenuSoundManager.mute_SoundEffect = false;
		sc_MenuGod.addMoney = 0;
		Advertisement.isInitialized = false;
		Advertisement.initializeCount = Advertisement.shownCount = 0;
		Host.Start ();
		return Do ("wait 3");
	}

	//from the menu, start a round of the centred theme
	public static void Round (string prefs = "PassTutorial=1") {
		Start (prefs);
		Do ("tap 0 -2.44", "wait 1");
	}

	public static string Do (params string[] commands) {
		return string.Concat (commands.Select (Host.Do));
	}

	public static T Find<T> () where T : class {
		return Engine.Live ().Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	public static List<GameObject> All (string name) {
		return Engine.Live ().Where (g => g.name == name).ToList ();
	}

	public static string Sprite (GameObject g) {
		return g.GetComponent<SpriteRenderer> ().sprite.name;
	}

	public static string Text (string name) {
		return GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	//the theme and colour of the menu panel in the centre, as its background names them
	public static string CentreTheme () {
		GameObject bg = Engine.Live ().First (g => g.name == "Background" && Math.Abs (g.transform.position.x) < 0.01f);
		return Sprite (bg).Replace ("menu background ", "");
	}

	//what the PlayerPrefs file holds
	public static Dictionary<string, int> Saved () {
		return File.ReadAllLines (path).Where (l => l.Contains ("="))
			.ToDictionary (l => l.Split ('=') [0], l => int.Parse (l.Split ('=') [1]));
	}

	public static int Cubes () {
		return Engine.Live ().Count (g => g.GetComponent<sc_Cubes> () != null && g.GetComponent<sc_Cubes> ().GM != null);
	}
}
