using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The host's part of the engine: starts the first scene, runs frames, feeds touches and prints
// what is on screen. Commands, in world units: wait S, tap X Y, drag X1 Y1 X2 Y2 [FRAMES], show.
public static class Host {

	public const int DragFrames = 10;
	static StringBuilder output;

	//a fresh engine with the game registered; the first scene loads in the first frame
	public static void Start () {
		Engine.Reset ();
		Prefabs.Build ();
		output = new StringBuilder ();
		Engine.SceneLoaded = name => output.AppendLine ("scene " + name);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("scene Load");
		Frames (1);
	}

	//runs one command and returns what it printed
	public static string Do (string line) {
		string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] n = w.Skip (1).Select (s => float.Parse (s, CultureInfo.InvariantCulture)).ToArray ();
		switch (w.Length == 0 ? "" : w [0]) {
		case "":
			break;
		case "wait":
			Frames ((int)Math.Round (n [0] / Time.FrameLength));
			break;
		case "tap":
			Drag (new Vector2 (n [0], n [1]), new Vector2 (n [0], n [1]), 0);
			break;
		case "drag":
			Drag (new Vector2 (n [0], n [1]), new Vector2 (n [2], n [3]), n.Length > 4 ? (int)n [4] : DragFrames);
			break;
		case "show":
			Show ();
			break;
		default:
			output.AppendLine ("unknown command: " + line);
			break;
		}
		string printed = output.ToString ();
		output.Clear ();
		return printed;
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	//a finger that begins at a, moves to b over the given frames and ends there
	static void Drag (Vector2 a, Vector2 b, int frames) {
		Touch (TouchPhase.Began, a, Vector2.zero);
		Vector2 last = a;
		for (int i = 1; i <= frames; i++) {
			Vector2 p = Vector2.Lerp (a, b, i / (float)frames);
			Touch (TouchPhase.Moved, p, p - last);
			last = p;
		}
		Touch (TouchPhase.Ended, b, Vector2.zero);
	}

	static void Touch (TouchPhase phase, Vector2 p, Vector2 delta) {
		Input.SetTouch (phase, p, delta);
		Engine.Frame ();
		Input.Clear ();
	}

	//every active object that draws or sounds
	static void Show () {
		foreach (GameObject g in Engine.Live ()) {
			List<string> parts = new List<string> ();
			//on the screen (5.64 by 10 units) and not shrunk to nothing
			Vector3 at = g.transform.position;
			bool shown = g.transform.lossyScale.x != 0 && Math.Abs (at.x) < 3.5f && Math.Abs (at.y) < 6;
			SpriteRenderer spr = g.GetComponent<SpriteRenderer> ();
			if (shown && spr != null && spr.enabled && spr.sprite != null && spr.color.a >= 0.005f) {
				parts.Add ("sprite=\"" + spr.sprite.name + "\" alpha=" + F (Math.Min (1, spr.color.a)));
			}
			Text txt = g.GetComponent<Text> ();
			if (shown && txt != null && txt.enabled && txt.text != "" && txt.color.a >= 0.005f) {
				parts.Add ("text=\"" + txt.text + "\" alpha=" + F (Math.Min (1, txt.color.a)));
			}
			ParticleSystem ps = g.GetComponent<ParticleSystem> ();
			if (shown && ps != null) {
				parts.Add ("particles size=" + F (ps.main.startSize.constant));
			}
			foreach (AudioSource a in g.GetComponents<AudioSource> ().Where (a => a.enabled && a.isPlaying)) {
				parts.Add ("clip=\"" + a.clip.name + "\" volume=" + (a.mute ? "muted" : F (a.volume)) + (a.pitch != 1 ? " pitch=" + F (a.pitch) : ""));
			}
			Animator anim = g.GetComponent<Animator> ();
			if (shown && anim != null) {
				parts.AddRange (anim.Integers.Select (kv => kv.Key + "=" + kv.Value));
			}
			if (parts.Count > 0) {
				float scale = g.transform.lossyScale.x;
				float angle = g.transform.eulerAngles.z;
				output.AppendLine (g.name + " " + (Vector2)g.transform.position + (Math.Abs (scale - 1) >= 0.005f ? " scale=" + F (scale) : "")
					+ (angle != 0 ? " angle=" + F (angle) : "") + " " + string.Join (" ", parts));
			}
		}
	}

	static string F (float f) {
		return f.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
