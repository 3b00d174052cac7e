/*
 * Runs whole game rounds through the Play helper, then checks static fields of sc_God and the
 * other scripts along with the objects left in the scene. Each test begins with Play.Round, then
 * either scripts input and waits with Play.Do or places cubes and blasts directly with Cube and
 * Blast. Both helpers look up the round's sc_God or sc_TouchPoint, so they work only after
 * Play.Round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	static sc_God God () {
		return GameObject.Find ("God").GetComponent<sc_God> ();
	}

	//a cube of the given kind (0 normal, 1 speed, 2 circle, 3 connect) placed as sc_God places them
	static sc_Cubes Cube (int kind, float x, float y, int pos = 0) {
		// Instantiate runs Awake inside this call, so the cube's Awake sees pos and GM as copied
		// from the prefab; the values set below reach only Start and Update. The Vector2 becomes a
		// Vector3 with z 0.
		sc_Cubes c = Object.Instantiate (God ().Cubes [kind], new Vector2 (x, y), Quaternion.identity).GetComponent<sc_Cubes> ();
		c.pos = pos;
		c.GM = God ();
		return c;
	}

	/// <summary>
	/// Places a copy of the ExplodeRange prefab held by the scene's sc_TouchPoint at the given
	/// point.
	/// </summary>
	static GameObject Blast (float x, float y) {
		return Object.Instantiate (Play.Find<sc_TouchPoint> ().ExplodeRange, new Vector2 (x, y), Quaternion.identity);
	}

	[Fact]
	public void LaunchedBallBlowsUpCubesAndScores () {
		Play.Round ();
		Assert.Equal (5, Play.Cubes ());
		Play.Do ("wait 3", "drag 0 -3.65 0.9 -3.65", "wait 2.5");
		Assert.True (sc_God.Score >= 3);
		Assert.Equal (sc_God.Score.ToString (), Play.Text ("ScoreText"));
		Assert.Equal (0, Play.Find<sc_Ball> ().state);
		Assert.Equal (0, sc_God.GameState);
	}

	[Fact]
	public void RowsHoldTheirKindsAndConnectPairsKeepApart () {
		Play.Round ();
		Play.Do ("wait 9.3");
		Assert.Equal (2, Play.All ("CircleCube(Clone)").Count);
		Assert.Single (Play.All ("SpeedCube(Clone)"));
		float[] connects = Play.All ("ConnectCube(Clone)").Select (g => g.transform.position.x).ToArray ();
		Assert.Equal (4, connects.Length);
		Assert.Equal (4, connects.Distinct ().Count ());
		Assert.Equal (4, sc_God.inGameConnect);
		Assert.Equal (4, sc_God.ConnectPos.Count (p => p));
		Assert.Equal (25, Play.Cubes ());
	}

	[Fact]
	public void EveryFiftyPointsSpeedsUpAndPowerBlastEndsTheSuperState () {
		Play.Round ();
		sc_God.Score = 50;
		Play.Do ("wait 0.1");
		Assert.Equal (-0.51f, sc_God.OriginSpeed, 3);
		Assert.True (sc_God.powerBall);
		Assert.Equal (0.3f, sc_SoundManager.volume_BGM, 3);
		Assert.Equal (0.4f, sc_SuperCover.targetAlpha);
		Assert.Equal (-32.6f, GameObject.Find ("Gear0").GetComponent<sc_Rotate> ().RotateSpeed, 3);
		Assert.Contains ("clip=\"super 1\"", Play.Do ("show"));

		Play.Do ("wait 3");
		int onScreen = Play.Cubes ();
		Play.Do ("drag 0 -3.65 0 -3.65", "wait 3");
		Assert.True (sc_God.Score >= 50 + onScreen);
		Assert.Equal (1, sc_SoundManager.volume_BGM);
		Assert.Equal (0, sc_SuperCover.targetAlpha);
		Assert.Equal (0, GameObject.Find ("SuperCover").GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void EachCubeKindBlowsUpInItsOwnWay () {
		//before the second row brings connect cubes of its own
		Play.Round ();
		sc_Cubes a = Cube (3, -1.8f, 0, 0), b = Cube (3, 1.8f, 0, 4);
		Play.Do ("wait 0.1");
		Assert.Equal (2, sc_God.inGameConnect);
		Blast (-1.8f, 0);
		Play.Do ("wait 0.3");
		Assert.Equal ("connect on 0-0", Play.Sprite (a.gameObject));
		Assert.Equal (1, sc_God.openConnect);
		Assert.Equal (0, sc_God.Score);
		Blast (1.8f, 0);
		Play.Do ("wait 0.3");
		// A destroyed object compares equal to null, so both references read as null once the pair
		// has been destroyed.
		Assert.True (a == null && b == null);
		Assert.Equal (2, sc_God.Score);
		Assert.Equal (0, sc_God.inGameConnect);
		Assert.Equal (0, sc_God.openConnect);
		Assert.DoesNotContain (true, sc_God.ConnectPos);

		Cube (0, -1.8f, 0);
		Blast (-1.8f, 0);
		Play.Do ("wait 0.3");
		Assert.Equal (3, sc_God.Score);
		// Comparing x exactly works because a root object's position is stored just as given, with
		// no arithmetic on the way.
		Assert.Contains (Play.All ("Burst(Clone)"), g => g.transform.position.x == -1.8f);

		Cube (1, 1.8f, 0);
		Blast (1.8f, 0);
		Play.Do ("wait 0.5");
		// OriginSpeed is read half a second after the speed cube's blast and again a second later,
		// and the two readings must differ.
		Assert.Equal (-1.04f, sc_God.OriginSpeed, 3);
		Play.Do ("wait 1");
		Assert.Equal (-0.44f, sc_God.OriginSpeed, 3);

		Cube (2, 0, -1.5f);
		Cube (0, 0, -0.3f);
		Blast (0, -2.5f);
		Play.Do ("wait 1.5");
		Assert.Equal (6, sc_God.Score);

		//a blast that starts while another grows leaves its growth alone
		GameObject lone = Blast (0, -4.5f);
		Play.Do ("wait 0.3");
		float grown = lone.transform.localScale.x;
		Play.Do ("wait 1");
		GameObject first = Blast (0, -4.5f);
		Play.Do ("wait 0.15");
		Blast (0, -4.5f);
		Play.Do ("wait 0.15");
		Assert.Equal (grown, first.transform.localScale.x);
	}
}
