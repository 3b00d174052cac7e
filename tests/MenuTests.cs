/*
 * Exercises the theme menu: each test opens it with Play.Start and saved preferences given as
 * key=value pairs, taps and drags at world points through Play.Do, and checks the centred theme
 * and colour, the values from Play.Saved and the static fields of sc_MenuGod. Play.Restart and a
 * second Play.Start show which changes survive a restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	static AudioSource Music () {
		return GameObject.Find ("MenuSoundManager").GetComponent<AudioSource> ();
	}

	[Fact]
	public void ArrowDragAndFlickBringTheNextThemeToTheCentre () {
		Play.Start ("PassTutorial=1");
		Assert.Contains ("Title (0.00, 2.20) sprite=\"title 1-0\" alpha=1", Play.Do ("tap 2.18 -0.08", "wait 1", "show"));
		Assert.Equal ("1-0", Play.CentreTheme ());
		Assert.Equal ("music 1", Music ().clip.name);
		// Two leftward drags of different lengths each bring the next theme, while the rightward
		// drag from −1 to 0 that follows leaves theme 3 in the centre.
		Play.Do ("drag 2 0 -2.5 0 30", "wait 1");
		Assert.Equal ("2-0", Play.CentreTheme ());
		Play.Do ("drag 1 0 -1 0 1", "wait 1");
		Assert.Equal ("3-0", Play.CentreTheme ());
		Play.Do ("drag -1 0 0 0 20", "wait 1");
		Assert.Equal ("3-0", Play.CentreTheme ());
	}

	[Fact]
	public void SevenThemesWrapAround () {
		Play.Start ("PassTutorial=1");
		// One left tap from theme 0 wraps to theme 6; seven right taps then pass all seven themes,
		// 6 + 7 = 13, which wraps back to 6.
		Play.Do ("tap -2.18 -0.08", "wait 1");
		Assert.Equal ("6-0", Play.CentreTheme ());
		for (int i = 0; i < 7; i++) {
			Play.Do ("tap 2.18 -0.08", "wait 1");
		}
		Assert.Equal ("6-0", Play.CentreTheme ());
	}

	[Fact]
	public void ColourOfOwnedThemeAndStartOpenTheGameWithThatChoice () {
		Play.Start ("PassTutorial=1 ThemeCost1=0");
		// With ThemeCost1=0, tapping (0, −3.6) centres colour 1 of theme 0, and the start tap at
		// (0, −2.44) saves that choice and loads the Game scene.
		Play.Do ("tap 0 -3.6", "wait 0.5");
		Assert.Equal ("0-1", Play.CentreTheme ());
		Assert.Contains ("scene scene Game", Play.Do ("tap 0 -2.44", "wait 2"));
		Assert.Equal (0, Play.Saved () ["Theme"]);
		Assert.Equal (1, Play.Saved () ["Color"]);
		Assert.Equal ("background 0-1", Play.Sprite (GameObject.Find ("Background")));
		Assert.Equal ("music 0", GameObject.Find ("SoundManager").GetComponent<AudioSource> ().clip.name);
	}

	[Fact]
	public void LockedColourOffersNoStart () {
		Play.Start ("PassTutorial=1");
		Play.Do ("tap 1 -3.6", "wait 0.5");
		Assert.Null (GameObject.Find ("ClickText"));
		Assert.DoesNotContain ("scene", Play.Do ("tap 0 -2.44", "wait 2"));
		Assert.False (Play.Saved ().ContainsKey ("Theme"));
	}

	[Fact]
	public void BuyingWithYesTakesTheCoinsAndStaysBought () {
		Play.Start ("PassTutorial=1 TotalMoney=500");
		// Start on theme 1 brings up the purchase question, seen as state 1 on the lock's
		// Animator; yes at (−0.9, −1.3) then takes ThemeCost[3], 500 − 200 = 300 coins, and saves
		// that price as 0.
		Play.Do ("tap 2.18 -0.08", "wait 1", "tap 0 -2.44", "wait 0.5");
		Assert.Equal (1, sc_MenuGod.GM.LockObjects [sc_MenuGod.GM.LockObjects.Length - 2].GetComponent<Animator> ().GetInteger ("state"));
		Play.Do ("tap -0.9 -1.3", "wait 1");
		Assert.Equal (300, Play.Saved () ["TotalMoney"]);
		Assert.Equal (0, Play.Saved () ["ThemeCost3"]);
		Assert.Equal ("300", Play.Text ("MoneyText"));
		Assert.NotNull (GameObject.Find ("ClickText"));

		// After the restart the bought price reads back as 0, and a second purchase in the same
		// theme takes 100 more coins, 300 − 100 = 200.
		Play.Restart ();
		Assert.Equal (0, sc_MenuGod.ThemeCost [3]);
		Play.Do ("tap 2.18 -0.08", "wait 1", "tap 0.9 -3.6", "wait 0.5", "tap 0 -2.44", "wait 0.5", "tap -0.9 -1.3", "wait 1");
		Assert.Equal (200, Play.Saved () ["TotalMoney"]);
	}

	[Fact]
	public void BuyingAnsweredNoOrWithTooFewCoinsChangesNothing () {
		Play.Start ("PassTutorial=1 TotalMoney=500");
		Play.Do ("tap 0 -3.6", "wait 0.5", "tap 0 -2.44", "wait 0.5", "tap 0.9 -1.3", "wait 1");
		Assert.Equal (500, sc_MenuGod.TotalMoney);
		Assert.Equal (100, sc_MenuGod.ThemeCost [1]);
		Assert.Null (GameObject.Find ("ClickText"));

		//yes answers only while the lock asks: unasked, and after "too few coins"
		Play.Start ("PassTutorial=1 TotalMoney=99");
		// With 99 coins against a price of 100, the first yes comes before any question and the
		// second after cannotBuy; neither spends a coin and the lock's state ends at 0.
		Play.Do ("tap 0 -3.6", "wait 0.5", "tap -0.9 -1.3", "wait 1", "tap 0 -2.44", "wait 0.5", "tap -0.9 -1.3", "wait 1");
		Animator lockAnim = GameObject.Find ("Lock0").GetComponent<Animator> ();
		Assert.Equal ("cannotBuy", lockAnim.lastTrigger);
		Assert.Equal (0, lockAnim.GetInteger ("state"));
		Assert.Equal (99, sc_MenuGod.TotalMoney);
		Assert.Equal (100, sc_MenuGod.ThemeCost [1]);
	}

	[Fact]
	public void ThemePricesComeFromPlayerPrefs () {
		Play.Start ("PassTutorial=1 ThemeCost4=0");
		// Unset prices keep their defaults and ThemeCost4=0 overrides only index 4; index 18 costs
		// 999999999 until HighestScore=1200 makes it 0 and opens the menu on theme 6.
		Assert.Equal (new[] { 0, 100, 100, 200, 0, 100 }, sc_MenuGod.ThemeCost.Take (6));
		Assert.Equal (999999999, sc_MenuGod.ThemeCost [18]);
		Assert.Equal ("0-0", Play.CentreTheme ());

		Play.Start ("PassTutorial=1 HighestScore=1200");
		Assert.Equal (0, sc_MenuGod.ThemeCost [18]);
		Assert.Equal ("6-0", Play.CentreTheme ());
		Assert.NotNull (GameObject.Find ("ClickText"));
	}

	[Fact]
	public void SettingsPanelMutesClosesAndReplaysTheTutorial () {
		Play.Start ("PassTutorial=1");
		// The tap at (2.3, 4.4) opens the settings panel; (0, 1) and (1.2, 1) then turn music and
		// sound off.
		Play.Do ("tap 2.3 4.4", "wait 1");
		Assert.Equal (1, GameObject.Find ("SettingBack").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (1, GameObject.Find ("MusicButton").transform.localScale.x, 1);

		Play.Do ("tap 0 1", "wait 0.2", "tap 1.2 1", "wait 0.2");
		Assert.Equal ("music off", Play.Sprite (GameObject.Find ("MusicButton")));
		Assert.Equal ("sound off", Play.Sprite (GameObject.Find ("SoundButton")));
		Assert.Equal (0, Music ().volume);
		Assert.True (sc_MenuGod.GM.sdManager.mute);

		Play.Do ("tap 0 -4.5", "wait 0.5");
		Assert.Equal (0, GameObject.Find ("SettingBack").GetComponent<SpriteRenderer> ().color.a, 2);
		Play.Do ("tap 2.18 -0.08", "wait 1");
		Assert.Equal ("1-0", Play.CentreTheme ());

		// The tap at (−1.2, 1) loads the Tutorial scene; the mute carries over, so its music
		// volume is 0 and a drag there leaves Sound0 silent.
		Assert.Contains ("scene scene Tutorial", Play.Do ("tap 2.3 4.4", "wait 0.6", "tap -1.2 1", "wait 1.5"));
		Assert.Equal (0, GameObject.Find ("SoundManager").GetComponent<AudioSource> ().volume);
		Play.Do ("drag 0 -3.65 1 -3.65");
		Assert.False (GameObject.Find ("Sound0").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void FiguresShowHighScoreCoinsAndCoinsJustWon () {
		Play.Start ("PassTutorial=1 HighestScore=321 TotalMoney=42");
		sc_MenuGod.addMoney = 3;
		Play.Do ("wait 0.5");
		Assert.Equal ("321", Play.Text ("ScoreText"));
		Assert.Equal ("42", Play.Text ("MoneyText"));
		Assert.Equal ("+3", Play.Text ("AddMoneyText"));
	}
}
