/*
 * Builds, in code, the objects the game's scripts need and registers them with the engine. Build
 * first makes seven music clips and the theme sprite sets, one per theme and colour, then a shared
 * explosion range. It then builds the tutorial, menu and game trees, which hang off one "StartGod"
 * resource, and finally the load scene and three spawn scenes. Small helpers (Obj, Spr, Box, Txt,
 * Themed) create a named child at a local position and add a renderer, collider, text or theme
 * component to it. The sprites and clips are blank and carry only names, so printed output can
 * tell them apart.
 */
using UnityEngine;
using UnityEngine.UI;

// The host's part of the engine: builds, in code, the scenes and prefabs that the editor held,
// with blank named sprites and clips, and registers them. Only what a script reads is here.
public static class Prefabs {

	/// <summary>
	/// Layer numbers that Box gives to colliders: UI for ordinary buttons, SettingLayer for the
	/// three settings-panel buttons that start at scale 0.
	/// </summary>
	public const int UI = 5, SettingLayer = 10;
	/// <summary>
	/// Effect clip names in index order; SoundManager makes one source per name, so
	/// PlaySoundEffect(num) plays soundNames[num], e.g. 1 is "explosion".
	/// </summary>
	static readonly string[] soundNames = { "grab", "explosion", "sound 2", "sound 3", "button", "super 1", "super 2", "sound 7", "round over" };

	public static void Build () {
		// Has 24 slots, but the loop below fills only the first 21, at t*3+c (theme 2, colour 1
		// goes to slot 7).
		GameSprites[] all = new GameSprites[24];
		AudioClip[] music = new AudioClip[7];
		// The cloud is given only to theme 1's three sets, as their BackgroundEffect; every other
		// set gets null.
		GameObject cloud = Obj ("ChineseCloud");
		Spr (cloud, "cloud");
		cloud.AddComponent<sc_ChineseCloud> ();
		for (int t = 0; t < 7; t++) {
			music [t] = new AudioClip ("music " + t, 0);
			for (int c = 0; c < 3; c++) {
				all [t * 3 + c] = Theme (t, c, music [t], t == 1 ? cloud : null);
			}
		}

		// One explosion-range template is shared by the tutorial's and the game's touch points and
		// by the continue blast.
		GameObject explodeRange = ExplodeRange ();
		GameObject start = Obj ("StartGod");
		sc_StartGod god = start.AddComponent<sc_StartGod> ();
		god.TutorialObjects = Tutorial (all [0], explodeRange);
		god.MenuObjects = Menu (all, music);
		god.MainGameObjects = Game (explodeRange);
		start.AddComponent<sc_AdsInitialize> ();
		// The tutorial, menu and game trees all live under this one resource, as fields of
		// sc_StartGod.
		Engine.RegisterResource ("StartGod", start);

		GameObject load = Obj ("Load");
		load.AddComponent<sc_Load> ();
		Spr (Obj ("LoadingGear", load, 0, 0.5f), "loading gear");
		Spr (Obj ("LoadingText", load, 0, -0.8f), "loading text");
		Spr (Obj ("LoadingBar", load, 0, -1.5f), "loading bar");
		// The scene Host.Start loads first: sc_Load with three loading sprites stacked down the
		// centre.
		Engine.RegisterScene ("scene Load", load);
		string[] scenes = { "scene Tutorial", "scene Menu", "scene Game" };
		for (int i = 0; i < 3; i++) {
			GameObject spawn = Obj ("Spawn");
			// sceneNumber is the index into scenes, so 0 is the tutorial, 1 the menu and 2 the
			// game.
			spawn.AddComponent<sc_Spawn> ().sceneNumber = i;
			Engine.RegisterScene (scenes [i], spawn);
		}
	}

	//theme t, colour c: its sprites are named "<kind> t-c"
	static GameSprites Theme (int t, int c, AudioClip bgm, GameObject effect) {
		// Suffix for every sprite of the set; theme 2, colour 1 gives " 2-1" and names such as
		// "cube 2-1".
		string n = " " + t + "-" + c;
		GameSprites gs = new GameSprites {
			NormalCube = new Sprite ("cube" + n), ConnectCube_Off = new Sprite ("connect off" + n),
			ConnectCube_On = new Sprite ("connect on" + n), SpeedCube = new Sprite ("speed cube" + n),
			CircleCube = new Sprite ("circle cube" + n), BigGear = new Sprite ("big gear" + n),
			SmallGear = new Sprite ("small gear" + n), Explosion = new Sprite ("explosion" + n),
			Ball = new Sprite ("ball" + n), BackGround = new Sprite ("background" + n),
			BGM = bgm, BackgroundEffect = effect
		};
		// Five colours per set, all taken from Tint with the set's slot t*3+c.
		for (int i = 0; i < 5; i++) {
			gs.colors [i] = Tint (t * 3 + c, i);
		}
		return gs;
	}

	/// <summary>
	/// Red comes from slot mod 7, green from the index and blue from slot mod 3; slot 7, index 0
	/// gives (0, 0.2, 0.5, 1).
	/// </summary>
	static Color Tint (int slot, int i) {
		return new Color ((slot % 7) / 6f, (i + 1) / 5f, (slot % 3) / 2f, 1);
	}

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject g = new GameObject (name);
		if (parent != null) {
			// The parent is set before the position, so (x, y) is relative to the parent, or is
			// the world position when there is none.
			g.transform.parent = parent.transform;
		}
		g.transform.localPosition = new Vector2 (x, y);
		return g;
	}

	static SpriteRenderer Spr (GameObject g, string sprite, float alpha = 1) {
		SpriteRenderer s = g.AddComponent<SpriteRenderer> ();
		// A null name leaves the renderer without a sprite, and Host.Show skips such a renderer
		// until a sprite is set.
		s.sprite = sprite == null ? null : new Sprite (sprite);
		s.color = new Color (1, 1, 1, alpha);
		return s;
	}

	static GameObject Black (GameObject parent, string name, float alpha) {
		GameObject g = Obj (name, parent);
		// A black sprite with the given alpha; Host.Show leaves it out while alpha stays under
		// 0.005, so 0 starts hidden and 1 covers the screen.
		Spr (g, "black").color = new Color (0, 0, 0, alpha);
		return g;
	}

	static BoxCollider2D Box (GameObject g, int layer, string tag, float w, float h) {
		// Layer and tag go on the object itself, not on the collider.
		g.layer = layer;
		g.tag = tag;
		BoxCollider2D b = g.AddComponent<BoxCollider2D> ();
		b.size = new Vector2 (w, h);
		return b;
	}

	static Text Txt (GameObject g, string text) {
		Text t = g.AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static void Themed (GameObject g, int changeNum, bool isText = false) {
		sc_ChangeSprite c = g.AddComponent<sc_ChangeSprite> ();
		// ChangeNum is passed through unchanged; isText marks a Text target instead of a sprite.
		c.ChangeNum = changeNum;
		c.isText = isText;
	}

	//tagged SoundManager: the music source (clip from the theme) and one source an effect
	static GameObject SoundManager (GameObject parent) {
		GameObject g = Obj ("SoundManager", parent);
		// Tagged so that it can be found by tag.
		g.tag = "SoundManager";
		// The music source sits on this object and is added before sc_SoundManager; each effect
		// gets its own child, so effects can play at once.
		g.AddComponent<AudioSource> ();
		Themed (g, 15);
		sc_SoundManager sm = g.AddComponent<sc_SoundManager> ();
		sm.SoundEffects = new AudioSource[soundNames.Length];
		for (int i = 0; i < soundNames.Length; i++) {
			sm.SoundEffects [i] = Obj ("Sound" + i, g).AddComponent<AudioSource> ();
			sm.SoundEffects [i].clip = new AudioClip (soundNames [i], 0.5f);
		}
		return g;
	}

	static GameObject Effect (string name, int colorNum, bool burst2) {
		GameObject g = Obj (name);
		// A template, not parented; burst2 picks sc_Burst2, otherwise sc_Burst with size 0.9. Both
		// kinds remove themselves with DestroyTime 0.6.
		g.AddComponent<ParticleSystem> ();
		if (burst2) {
			g.AddComponent<sc_Burst2> ().colorNum = colorNum;
		} else {
			sc_Burst b = g.AddComponent<sc_Burst> ();
			b.colorNum = colorNum;
			b.size = 0.9f;
		}
		g.AddComponent<sc_DestroySelf> ().DestroyTime = 0.6f;
		return g;
	}

	static GameObject ExplodeRange () {
		GameObject g = Obj ("ExplodeRange");
		// sc_Cubes searches for this tag to find blasts near a cube.
		g.tag = "ExplodeRange";
		Spr (g, null);
		sc_ExplodeRange r = g.AddComponent<sc_ExplodeRange> ();
		r.Effect = Effect ("Sparkle", 1, true);
		r.Effect2 = Effect ("Sparkle2", 2, true);
		// The ball's turn ends only once this range is gone, so this DestroyTime sets how long a
		// blast lasts.
		g.AddComponent<sc_DestroySelf> ().DestroyTime = 1f;
		return g;
	}

	static GameObject Ball (bool tutorial) {
		GameObject g = Obj ("Ball");
		g.transform.localScale = new Vector2 (0.45f, 0.45f);
		Spr (g, null);
		Themed (g, 8);
		// A 2 by 2 box at scale 0.45, on the UI layer and untagged.
		Box (g, UI, "Untagged", 2, 2);
		if (tutorial) {
			g.AddComponent<sc_T_Ball> ();
		} else {
			g.AddComponent<sc_Ball> ();
		}
		return g;
	}

	static GameObject Tutorial (GameSprites gs, GameObject explodeRange) {
		GameObject root = Obj ("TutorialObjects");
		sc_T_God god = root.AddComponent<sc_T_God> ();
		// The tutorial uses theme 0, colour 0 (slot 0); sc_T_God.Awake copies it into
		// sc_God.MainGS.
		god.GS = gs;
		Themed (Spr (Obj ("Background", root), null).gameObject, 9);
		GameObject text = Obj ("TutorialText", root, 0, 1.5f);
		// The Chinese sprite is the default; sc_Language holds the English one.
		Spr (text, "tutorial text zh");
		text.AddComponent<sc_Language> ().EN_Text = new Sprite ("tutorial text en");
		sc_T_TouchPoint touch = Obj ("TouchPoint", root).AddComponent<sc_T_TouchPoint> ();
		touch.Ball = Ball (true);
		touch.ExplodeRange = explodeRange;
		touch.SoundManager = SoundManager (root);
		// It starts clear (alpha 0); sc_T_God activates it once the tutorial is passed.
		god.BlackCover = Black (root, "BlackCover", 0);
		god.BlackCover.AddComponent<sc_BlackCover> ();
		return root;
	}

	static GameObject Cube (string name, int type, int changeNum, GameObject burst, GameObject explodeRange) {
		GameObject g = Obj (name);
		// A changeNum below zero builds a cube with no renderer and no theme; it is used for the
		// check cube.
		if (changeNum >= 0) {
			Spr (g, null);
			Themed (g, changeNum);
		}
		sc_Cubes c = g.AddComponent<sc_Cubes> ();
		c.type = type;
		c.Burst = burst;
		c.ExplodeRange = explodeRange;
		return g;
	}

	//a round-over sign that fades in, and moves when target is given
	static GameObject Sign (string name, string sprite, Vector2? target) {
		GameObject g = Obj (name);
		Spr (g, sprite);
		g.AddComponent<sc_Lerp> ();
		sc_LerpAtStart l = g.AddComponent<sc_LerpAtStart> ();
		l.fade = 1;
		l.fadeSpeed = 2;
		// Without a target, move is off and the zero in targetPos is not a destination.
		l.move = target.HasValue;
		l.targetPos = target ?? Vector2.zero;
		l.moveSpeed = 3;
		return g;
	}

	static GameObject Game (GameObject explodeRange) {
		GameObject root = Obj ("MainGameObjects");
		GameObject godObj = Obj ("God", root);
		sc_God god = godObj.AddComponent<sc_God> ();
		godObj.AddComponent<sc_Ads> ();
		Themed (Spr (Obj ("Background", root), null).gameObject, 9);
		// Each row holds x, y, ChangeNum and RotateSpeed; row 0 puts Gear0 at (-2.2, -3.9) with
		// ChangeNum 5, turning at -20.
		float[,] gears = { { -2.2f, -3.9f, 5, -20 }, { -2.4f, 4.2f, 6, 10 }, { 2.3f, 0.5f, 5, 20 }, { 2.4f, -4.1f, 6, -10 } };
		for (int i = 0; i < 4; i++) {
			god.Gears [i] = Obj ("Gear" + i, root, gears [i, 0], gears [i, 1]);
			Spr (god.Gears [i], null);
			Themed (god.Gears [i], (int)gears [i, 2]);
			god.Gears [i].AddComponent<sc_Rotate> ().RotateSpeed = gears [i, 3];
		}
		Black (root, "SuperCover", 0).AddComponent<sc_SuperCover> ();
		god.ScoreCanvas = Obj ("ScoreCanvas", root, 0, 3.6f);
		GameObject score = Obj ("ScoreText", god.ScoreCanvas);
		Txt (score, "0");
		Themed (score, 10, true);
		score.AddComponent<sc_ScoreText> ();
		// The game has one SoundManager, shared by God and TouchPoint.
		god.SoundManager = SoundManager (root);
		sc_TouchPoint touch = Obj ("TouchPoint", root).AddComponent<sc_TouchPoint> ();
		touch.Ball = Ball (false);
		touch.ExplodeRange = explodeRange;
		touch.SoundManager = god.SoundManager;
		// It starts opaque, unlike the tutorial's cover, which starts clear.
		god.BlackCover = Black (root, "BlackCover", 1);
		god.BlackCover.AddComponent<sc_BlackCover> ();

		GameObject burst = Effect ("Burst", 3, false);
		// The array is in type order 0 to 3, each cube paired with its own ChangeNum.
		god.Cubes = new GameObject[] {
			Cube ("Cube", 0, 0, burst, explodeRange), Cube ("SpeedCube", 1, 3, burst, explodeRange),
			Cube ("CircleCube", 2, 4, burst, explodeRange), Cube ("ConnectCube", 3, 1, burst, explodeRange)
		};
		// sc_Cubes.Hit finds the other connect cubes by this tag.
		god.Cubes [3].tag = "connectCube";
		god.CheckCube = Cube ("CheckCube", 0, -1, burst, explodeRange);

		god.Continue = Obj ("Continue");
		Spr (god.Continue, "continue?");
		god.Continue.AddComponent<Animator> ();
		sc_ContinueAd cont = god.Continue.AddComponent<sc_ContinueAd> ();
		cont.ContinueExplode = Obj ("ContinueExplode");
		cont.ContinueExplode.AddComponent<sc_ContinueExplode> ().ExplodeRange = explodeRange;
		// Yes and No sit 0.9 left and right of the sign, 0.8 below it.
		Box (Spr (Obj ("Yes", god.Continue, -0.9f, -0.8f), "yes").gameObject, UI, "Button_Yes", 1.4f, 0.8f);
		Box (Spr (Obj ("No", god.Continue, 0.9f, -0.8f), "no").gameObject, UI, "Button_No", 1.4f, 0.8f);

		// Only GameOver moves, to (0, 2.6); NewRecord and Reset only fade in.
		god.GameOver = Sign ("GameOver", "game over", new Vector2 (0, 2.6f));
		god.NewRecord = Sign ("NewRecord", "new record", null);
		god.Reset = Sign ("Reset", "reset", null);
		Box (god.Reset, UI, "Button_Reset", 1.6f, 0.8f);
		god.Money = Obj ("Money");
		god.Money.AddComponent<sc_GainMoneyText> ();
		Txt (Obj ("MoneyText", god.Money), "");
		god.DoubleAd = Obj ("DoubleAd");
		god.DoubleAd.AddComponent<sc_DoubleText> ();
		god.DoubleAd.AddComponent<sc_DoubleAdAnim> ();
		// The offer reuses the Button_Yes tag of the continue sign.
		Box (Spr (Obj ("DoubleOffer", god.DoubleAd), "double coins?").gameObject, UI, "Button_Yes", 2.4f, 0.8f);
		Txt (Obj ("DoubleText", god.DoubleAd, 0.8f, 0), "");
		Spr (Obj ("NoAdText", god.DoubleAd), "no ad now");
		return root;
	}

	static GameObject Menu (GameSprites[] all, AudioClip[] music) {
		GameObject root = Obj ("MenuObjects");
		sc_MenuGod menu = root.AddComponent<sc_MenuGod> ();
		menu.AllGameSprites = all;
		for (int s = 0; s < 24; s++) {
			// Slot s is theme s / 3, colour s % 3; s = 19 gives " 6-1".
			string n = " " + s / 3 + "-" + s % 3;
			//theme 6 has no colour blocks
			menu.ColorBlocks [s] = s / 3 == 6 ? null : new Sprite ("colour block" + n);
			menu.BackGrounds [s] = new Sprite ("menu background" + n);
			menu.Titles [s] = new Sprite ("title" + n);
			menu.TitleGears [s] = new Sprite ("title gear" + n);
			menu.MainGears [s] = new Sprite ("main gear" + n);
			menu.SmallGears [s] = new Sprite ("menu small gear" + n);
			menu.BigGears [s] = new Sprite ("menu big gear" + n);
			// Arrow, text and start colours are Tint indices 1, 2 and 3 of the same slot.
			menu.ArrowColors [s] = Tint (s, 1);
			menu.TextColors [s] = Tint (s, 2);
			menu.StartColors [s] = Tint (s, 3);
		}
		menu.LockTexts = new Sprite[] { new Sprite ("price 200"), new Sprite ("reach 1200") };

		menu.BlackCover = Black (root, "BlackCover", 1);
		menu.MoneyText = Obj ("MoneyText", root, 1.6f, 4.4f);
		Txt (menu.MoneyText, "");
		menu.AddMoneyText = Obj ("AddMoneyText", root, 1.6f, 3.9f);
		menu.AddMoneyText.AddComponent<sc_AddMoney> ();
		Txt (menu.AddMoneyText, "");
		menu.ScoreText = Obj ("ScoreText", root, 0, 3.2f);
		Txt (menu.ScoreText, "");
		menu.ScoreText.AddComponent<sc_MenuScoreText> ();
		menu.ClickText = Obj ("ClickText", root, 0, -2.44f);
		Box (Spr (menu.ClickText, "start").gameObject, UI, "Button_Start", 2.4f, 0.7f);
		// A second Start collider 1.86 above the first; it starts disabled.
		Box (Obj ("Start2", menu.ClickText, 0, 1.86f), UI, "Button_Start", 2.4f, 1f).enabled = false;
		menu.ArrowL = Obj ("ArrowL", root, -2.18f, -0.08f);
		Box (Spr (menu.ArrowL, "arrow left").gameObject, UI, "ArrowL", 0.6f, 1.2f);
		menu.ArrowR = Obj ("ArrowR", root, 2.18f, -0.08f);
		Box (Spr (menu.ArrowR, "arrow right").gameObject, UI, "ArrowR", 0.6f, 1.2f);

		//now, next, prev
		float[] slots = { 0, 5.64f, -5.64f };
		string[] statics = { "Title", "TitleGear", "MainGear", "SmallGear1", "SmallGear2", "BigGear1", "BigGear2" };
		// The y of each statics entry; x is 0 for the title, 1.8 for even indices and -1.8 for
		// odd.
		float[] staticY = { 2.2f, 2.6f, 0.5f, 1.6f, -1.2f, -1.5f, 1.5f };
		string[] locks = { "LockIcon", "Unlock", "Price", "PriceText", "Ask", "AskText", "Yes", "No" };
		string[] lockSprites = { "lock", "unlock", "price 100", null, "buy?", "buy? text", "yes", "no" };
		// One row per locks entry; the Yes and No rows are children 6 and 7, which LockAnimation
		// switches.
		float[,] lockPos = { { 0, -2.44f }, { 0, -1.9f }, { 0.9f, -2.44f }, { 0.9f, -2.44f }, { 0, -0.7f }, { 0, -0.7f }, { -0.9f, -1.3f }, { 0.9f, -1.3f } };
		for (int i = 0; i < 3; i++) {
			// Panels sit at x 0, 5.64 and -5.64, one screen width apart, as Host.Show measures the
			// screen.
			GameObject panel = Obj ("Panel" + i, root, slots [i], 0);
			for (int b = 0; b < 3; b++) {
				// Blocks at x -1, 0 and 1; only blocks 1 and 2 get a colour lock below.
				GameObject block = Obj ("ColorBlock" + b, panel, b - 1, -3.6f);
				block.transform.localScale = new Vector2 (0.5f, 0.5f);
				Box (Spr (block, null).gameObject, UI, "ColorBlock" + b, 1.6f, 1.6f);
			}
			Spr (Obj ("Background", panel), null);
			for (int b = 1; b < 3; b++) {
				Spr (Obj ("ColorLock" + b, panel, b - 1, -3.6f), "colour lock").transform.localScale = new Vector2 (0.5f, 0.5f);
			}
			menu.MoveObjects [i] = panel;

			GameObject stat = Obj ("Statics" + i, root);
			for (int s = 0; s < 7; s++) {
				// Statics are not offset by the panel slot; only set 0 starts visible (alpha 1),
				// the other sets start at alpha 0.
				Spr (Obj (statics [s], stat, s == 0 ? 0 : (s % 2 == 0 ? 1.8f : -1.8f), staticY [s]), null, i == 0 ? 1 : 0);
			}
			menu.StaticObjects [i] = stat;

			GameObject lk = Obj ("Lock" + i, root, slots [i], 0);
			lk.AddComponent<Animator> ();
			lk.AddComponent<LockAnimation> ();
			for (int l = 0; l < 8; l++) {
				Spr (Obj (locks [l], lk, lockPos [l, 0], lockPos [l, 1]), lockSprites [l]);
			}
			// Child indices follow creation order: 0 is LockIcon, 6 Yes, 7 No.
			Box (lk.transform.GetChild (0).gameObject, UI, "Button_Lock", 2.4f, 0.7f);
			Box (lk.transform.GetChild (6).gameObject, UI, "Button_Yes", 1.2f, 0.7f);
			Box (lk.transform.GetChild (7).gameObject, UI, "Button_No", 1.2f, 0.7f);
			menu.LockObjects [i] = lk;
		}

		menu.SoundManager = Obj ("SoundManager", root);
		// Carries the menu's click clip and, unlike the game's SoundManager, no tag.
		menu.SoundManager.AddComponent<AudioSource> ().clip = new AudioClip ("click", 0.2f);
		GameObject bgm = Obj ("MenuSoundManager", root);
		bgm.AddComponent<AudioSource> ();
		// Gets all seven music clips, indexed by theme.
		bgm.AddComponent<sc_MenuSoundManager> ().BGMs = music;

		menu.SettingPanel = Obj ("SettingPanel", root);
		menu.SettingPanel.AddComponent<sc_MenuOption> ();
		sc_Setting setting = menu.SettingPanel.AddComponent<sc_Setting> ();
		setting.BGM_On = new Sprite ("music on");
		setting.BGM_Off = new Sprite ("music off");
		setting.SoundEffect_On = new Sprite ("sound on");
		setting.SoundEffect_Off = new Sprite ("sound off");
		string[] names = { "PauseButton", "SettingBack", "TutorialButton", "MusicButton", "SoundButton" };
		string[] tags = { "Pause", "Untagged", "Tutorial", "Mute_BGM", "Mute_SoundEffect" };
		float[,] pos = { { 2.3f, 4.4f }, { 0, 1 }, { -1.2f, 1 }, { 0, 1 }, { 1.2f, 1 } };
		for (int i = 0; i < 5; i++) {
			GameObject b = Obj (names [i], menu.SettingPanel, pos [i, 0], pos [i, 1]);
			// Pause, the panel backdrop and the tutorial button get sprites; the backdrop starts
			// clear, and the music and sound buttons start without a sprite.
			Spr (b, i == 0 ? "pause" : (i == 1 ? "setting panel" : (i == 2 ? "tutorial" : null)), i == 1 ? 0 : 1);
			b.AddComponent<sc_ButtonAnim> ();
			// Pause is always tappable on UI; SettingBack gets no collider; buttons 2 to 4 start
			// at scale 0 on SettingLayer.
			if (i == 0) {
				Box (b, UI, tags [i], 0.8f, 0.8f);
			} else if (i >= 2) {
				b.transform.localScale = new Vector2 (0, 0);
				Box (b, SettingLayer, tags [i], 1, 1);
			}
		}
		// Children 3 and 4 are MusicButton and SoundButton, in loop order.
		setting.Button = new GameObject[] { menu.SettingPanel.transform.GetChild (3).gameObject, menu.SettingPanel.transform.GetChild (4).gameObject };
		return root;
	}
}
