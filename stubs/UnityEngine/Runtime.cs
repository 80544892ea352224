// Stand-in for the Unity engine's runtime services that the game's scripts call: scene loading,
// time, input, saved preferences, logging, downloads and the value types.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		static bool quit;

		/// <summary>Loads the scene at the start of the next frame, as the engine does.</summary>
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }

		/// <summary>
		/// Unity closes the player here and ignores the call in the editor. This stub only prints a
		/// line and sets a flag, and that flag stops Run and makes it return false once.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("[engine] Application.Quit");
			quit = true;
		}

		/// <summary>Host: the scene named name is built by build, as the engine builds it from its file.</summary>
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }

		/// <summary>Host: runs frames for that much unscaled time; false, once, when the game has quit.</summary>
		public static bool Run(float seconds)
		{
			for (float t = 0; t < seconds && !quit; t += Engine.frameTime)
				Engine.Frame();
			bool running = !quit;
			quit = false;
			return running;
		}
	}

	public static class Time
	{
		/// <summary>
		/// In Unity these three are read-only properties that the engine sets each frame. Here they
		/// are plain fields, so any code can write them; timeScale is writable in Unity too.
		/// </summary>
		public static float deltaTime, unscaledDeltaTime, time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>Host: the key is down in the next frame alone.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only int values, kept in memory for the life of the process. Unity saves PlayerPrefs to
		/// disk, so they survive a restart, and it also stores floats and strings.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET; the http_proxy setting is followed.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		internal static int pending;
		readonly Task<string> task;

		public WWW(string url)
		{
			Interlocked.Increment(ref pending);
			task = client.GetStringAsync(url);
			task.ContinueWith(t => Interlocked.Decrement(ref pending));
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
		public string error { get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		/// <summary>Nothing is drawn here.</summary>
		public static void Box(Rect position, string text, GUIStyle style) { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return MathF.Floor(f); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees, turned about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = MathF.PI / 180;
			var q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad);
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			var q = new System.Numerics.Quaternion(a.x, a.y, a.z, a.w) * new System.Numerics.Quaternion(b.x, b.y, b.z, b.w);
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public override string ToString() { return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w); }
	}
}
