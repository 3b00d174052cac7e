/*
 * Checks that loading opens the tutorial or the menu depending on the saved PassTutorial flag, and
 * drags the tutorial ball to see it explode, save the pass and open the menu, or return to its
 * start.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StartTests {

	[Fact]
	public void LoadingOpensTutorialFirstAndMenuOnceItIsPassed () {
		string first = Play.Start ("");
		// With an empty prefs file the loader opens the tutorial; removing \r keeps the check
		// independent of line endings.
		Assert.Equal ("scene scene Load\nscene scene Tutorial\n", first.Replace ("\r", ""));
		Assert.Single (Engine.Live (), g => g.GetComponent<sc_StartGod> () != null);
		Assert.Equal (1, Advertisement.initializeCount);

		Assert.EndsWith ("scene scene Menu\n", Play.Start ("PassTutorial=1").Replace ("\r", ""));
	}
}

public class TutorialTests {

	[Fact]
	public void ReleasedBallExplodesThenTutorialIsPassedAndMenuOpens () {
		Play.Start ("");
		Play.Do ("drag 0 -3.65 3 -3.65", "wait 0.3");
		sc_T_Ball ball = Play.Find<sc_T_Ball> ();
		Assert.Equal (2, ball.state);
		// After 0.3 s the ball is at x 2, not at the drag's end of 3.
		Assert.Equal (2f, ball.transform.position.x);

		string blast = Play.Do ("wait 1.25", "show");
		Assert.Contains ("clip=\"explosion\"", blast);
		Assert.Contains ("Sparkle(Clone)", blast);
		Assert.Contains ("scene scene Menu", Play.Do ("wait 3"));
		Assert.Equal (1, Play.Saved () ["PassTutorial"]);
	}

	[Fact]
	public void DragAboveTheLineLetsGoOfTheBall () {
		Play.Start ("");
		Play.Do ("drag 0 -3.65 1 -1 20", "wait 0.5");
		sc_T_Ball ball = Play.Find<sc_T_Ball> ();
		// Ending the drag at y -1 puts the ball back at its start in state 0, with no range and
		// tutorial GameState 0.
		Assert.Equal (0, ball.state);
		Assert.Equal (new Vector2 (0, -3.65f), (Vector2)ball.transform.position);
		Assert.True (ball.MyRange == null);
		Assert.Equal (0, sc_T_God.GameState);
	}

	[Fact]
	public void TextSpriteFollowsSystemLanguage () {
		CultureInfo was = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo ("zh-TW");
			Play.Start ("");
			Assert.Equal ("tutorial text zh", Play.Sprite (GameObject.Find ("TutorialText")));
			CultureInfo.CurrentUICulture = new CultureInfo ("fr-FR");
			Play.Start ("");
			Assert.Equal ("tutorial text en", Play.Sprite (GameObject.Find ("TutorialText")));
		} finally {
			// The culture is restored so later tests do not run under zh-TW or fr-FR.
			CultureInfo.CurrentUICulture = was;
		}
	}
}
