/*
 * Drives a round to the continue prompt at the danger line, then checks each ending: yes with an
 * ad, no, yes with ads unavailable, and the result screen's record, coins, doubling ad and return
 * to the menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundEndTests {

	//plays a round untouched until a cube reaches the danger line
	static void ToDangerLine (string prefs = "PassTutorial=1") {
		Play.Round (prefs);
		Play.Do ("wait 18");
		// GameState 1 with a live sc_ContinueAd is the continue prompt that every test below
		// starts from.
		Assert.Equal (1, sc_God.GameState);
		Assert.NotNull (Play.Find<sc_ContinueAd> ());
	}

	static int Yes_or_No () {
		return Play.Find<sc_ContinueAd> ().GetComponent<Animator> ().GetInteger ("Yes_or_No");
	}

	[Fact]
	public void ContinueWithAdBlastsAndScoresWhatIsLeftThenShowsTheResult () {
		ToDangerLine ();
		int left = Play.Cubes ();
		// Answering yes blasts the remaining cubes and adds one point per cube, so the score
		// equals the count taken just before.
		Play.Do ("tap -0.9 -0.8", "wait 2.5");
		Assert.Equal (left, sc_God.Score);
		Assert.Equal (0, Play.Cubes ());
		Play.Do ("wait 1.5");
		Assert.Equal (1, Advertisement.shownCount);
		Assert.Null (Play.Find<sc_ContinueAd> ());
		Assert.True (sc_God.GameState >= 3);
		Assert.NotNull (GameObject.Find ("GameOver(Clone)"));
	}

	[Fact]
	public void ContinueAnsweredNoOrWithoutAdGoesToTheResult () {
		ToDangerLine ();
		Play.Do ("tap 0.9 -0.8", "wait 0.2");
		Assert.Equal (-1, Yes_or_No ());
		Play.Do ("wait 1.5");
		Assert.Equal (0, sc_God.Score);
		Assert.True (sc_God.GameState >= 3);
		Assert.Equal (0, Advertisement.shownCount);

		ToDangerLine ();
		// Clearing isInitialized after the round has started makes the ad unavailable, so yes only
		// sets Yes_or_No to 2 while the state stays 1.
		Advertisement.isInitialized = false;
		Play.Do ("tap -0.9 -0.8", "wait 1");
		Assert.Equal (2, Yes_or_No ());
		Assert.Equal (1, sc_God.GameState);
		Play.Do ("wait 2");
		Assert.True (sc_God.GameState >= 2);
		Assert.Null (Play.Find<sc_ContinueAd> ());
		Assert.Equal (0, Advertisement.shownCount);
	}

	[Fact]
	public void ResultSavesRecordAndCoinsDoublesWithAdAndReturnsToMenu () {
		ToDangerLine ("PassTutorial=1 TotalMoney=10");
		sc_God.Score = 120;
		// With 10 coins and a score of 120, the result awards +2, saving TotalMoney 12 and a new
		// HighestScore of 120.
		Play.Do ("tap 0.9 -0.8", "wait 3");
		Assert.Equal (120, Play.Saved () ["HighestScore"]);
		Assert.NotNull (GameObject.Find ("NewRecord(Clone)"));
		Assert.Equal ("+2", Play.Text ("MoneyText"));
		Assert.Equal (12, Play.Saved () ["TotalMoney"]);
		Assert.Equal ("5", Play.Text ("DoubleText"));
		Assert.Equal (new Vector2 (0, 0.5f), (Vector2)GameObject.Find ("ScoreText").transform.position);

		// The doubling ad replaces the +2 with +5, so TotalMoney goes from 12 to 15, which is 10
		// plus 5.
		Play.Do ("tap 0 -1", "wait 1");
		Assert.Equal (1, Advertisement.shownCount);
		Assert.Equal ("+5", Play.Text ("MoneyText"));
		Assert.Equal (15, Play.Saved () ["TotalMoney"]);
		Assert.Null (GameObject.Find ("DoubleAd(Clone)"));

		Assert.Contains ("scene scene Menu", Play.Do ("tap 0 3", "wait 2.5"));
		Assert.Equal ("15", Play.Text ("MoneyText"));
		Assert.Equal ("+5", Play.Text ("AddMoneyText"));
		Assert.Equal ("120", Play.Text ("ScoreText"));
	}

	[Fact]
	public void ResultWithoutAdOrRecordKeepsCoinsAndHighScore () {
		ToDangerLine ("PassTutorial=1 TotalMoney=10 HighestScore=500");
		Advertisement.isInitialized = false;
		sc_God.Score = 120;
		Play.Do ("tap 0.9 -0.8", "wait 3");
		Assert.Null (GameObject.Find ("NewRecord(Clone)"));
		Assert.Equal (500, Play.Saved () ["HighestScore"]);

		Play.Do ("tap 0 -1", "wait 1");
		Assert.Equal (1, GameObject.Find ("NoAdText").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (12, Play.Saved () ["TotalMoney"]);
		// Without an ad the 0 3 tap changes no scene; the menu is reached through 0 -2.2 instead,
		// and the award stays +2.
		Assert.DoesNotContain ("scene", Play.Do ("tap 0 3", "wait 2.5"));
		Assert.Contains ("scene scene Menu", Play.Do ("tap 0 -2.2", "wait 2.5"));
		Assert.Equal ("+2", Play.Text ("AddMoneyText"));
	}
}
