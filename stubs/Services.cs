// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input set by the
// host, the camera, the point raycast, PlayerPrefs in a file, scenes, resources and the system
// language. Not the engine; each part does the little the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Each frame is 1/60 s of game time, times timeScale.</summary>
		public const float FrameLength = 1f / 60f;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }

		internal static void Tick() { deltaTime = FrameLength * timeScale; time += deltaTime; }
		internal static void Reset() { timeScale = 1; time = 0; deltaTime = FrameLength; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/// <summary>Touches and the mouse, as the host sets them for the next frame. A touch also moves
	/// the mouse and presses button 0, as on a phone.</summary>
	public static class Input
	{
		static Touch[] current = new Touch[0];
		static bool down, held, up;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		/// <summary>Host's use: one finger for the next frame.</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 delta)
		{
			current = new[] { new Touch { phase = phase, position = position, deltaPosition = delta } };
			mousePosition = position;
			down = phase == TouchPhase.Began;
			up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			held = !up;
		}

		/// <summary>Host's use: no finger down.</summary>
		public static void Clear()
		{
			current = new Touch[0];
			down = held = up = false;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	/// <summary>A screen point is the world point with the same x and y.</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray { origin = new Vector3(pos.x, pos.y, -10), direction = Vector3.forward }; }
		public Vector3 ScreenToWorldPoint(Vector3 pos) { return new Vector3(pos.x, pos.y, 0); }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 p)
		{
			Vector3 s = transform.lossyScale, c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x * Math.Abs(s.x) / 2 && Math.Abs(p.y - c.y) <= size.y * Math.Abs(s.y) / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>A point test: the newest enabled box on an active object of a masked layer that
		/// holds the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			BoxCollider2D hit = Engine.Live().Where(g => (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<BoxCollider2D>())
				.LastOrDefault(b => b.enabled && !b.destroyed && b.Holds(origin));
			return new RaycastHit2D { collider = hit };
		}
	}

	/// <summary>Kept in a file whose path is the setting PLAYERPREFS_PATH (default playerprefs.txt).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null || loadedFrom != Path)
				{
					loadedFrom = Path;
					values = new Dictionary<string, int>();
					if (File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
						}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(Path, Values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public class AsyncOperation
	{
		internal int start, frames;
		public bool isDone { get { return progress >= 1; } }
		public float progress { get { return Math.Min(1f, (Engine.frameCount - start) / (float)frames); } }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object loaded;
		public Object asset { get { return isDone ? loaded : null; } }
	}

	/// <summary>Serves what the host registered; a load takes LoadFrames frames.</summary>
	public static class Resources
	{
		public const int LoadFrames = 30;

		public static ResourceRequest LoadAsync(string path)
		{
			return new ResourceRequest { loaded = Engine.resources[path], start = Engine.frameCount, frames = LoadFrames };
		}
	}

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Unknown }

	public static class Application
	{
		/// <summary>From the current culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string c = CultureInfo.CurrentUICulture.Name;
				if (c == "zh-TW" || c == "zh-HK" || c == "zh-Hant") return SystemLanguage.ChineseTraditional;
				if (c == "zh-CN" || c == "zh-SG" || c == "zh-Hans") return SystemLanguage.ChineseSimplified;
				if (c.StartsWith("zh")) return SystemLanguage.Chinese;
				return c.StartsWith("en") || c == "" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame: every object not kept goes.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
