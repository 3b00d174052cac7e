// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): sprites, text, sound, animators and
// particles. Not the engine: nothing is drawn or heard; each part only holds its values so the
// host can print them.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank named image.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A blank named sound; length in seconds (0: endless).</summary>
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, loop;
		float playedAt = -1;

		public void Play() { playedAt = Time.time; }

		/// <summary>From Play until the clip's length has passed (always, for an endless clip or a loop).</summary>
		public bool isPlaying
		{
			get { return playedAt >= 0 && clip != null && (loop || clip.length <= 0 || Time.time - playedAt < clip.length); }
		}
	}

	/// <summary>Plays no clips; keeps the parameters it is given.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, int> ints;
		public string lastTrigger;

		public void SetInteger(string name, int value) { (ints = ints ?? new Dictionary<string, int>())[name] = value; }
		public int GetInteger(string name) { return ints != null && ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetTrigger(string name) { lastTrigger = name; }
		public IEnumerable<KeyValuePair<string, int>> Integers { get { return ints ?? new Dictionary<string, int>(); } }
	}

	/// <summary>Emits nothing; keeps its main module's start size and colour.</summary>
	public class ParticleSystem : Component
	{
		internal float size;
		internal Color color = Color.white;

		public MainModule main { get { return new MainModule(this); } }

		public struct MinMaxCurve
		{
			public float constant;
		}

		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public MinMaxCurve startSize
			{
				get { return new MinMaxCurve { constant = system.size }; }
				set { system.size = value.constant; }
			}
			public Color startColor { get { return system.color; } set { system.color = value; } }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}
}
