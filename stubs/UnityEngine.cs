// Stand-in for the game engine (UnityEngine): the types the scripts call, and a frame loop with levels and clicks for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2();
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color { public float a; }
	public struct Matrix4x4 { }
	public static class GUI { public static Matrix4x4 matrix; }
	public static class Screen { public static int width = 1280, height = 800; }
	public static class Time { public static float time, deltaTime = 1 / 64f; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;
		public static bool GetMouseButtonDown(int button) => down && button == 0;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static bool HasKey(string key) => ints.ContainsKey(key);
	}

	public class Object
	{
		/// <summary>
		/// Unity also accepts a Component here and keeps its GameObject, but this stub casts the
		/// target to GameObject, so a component passed in throws InvalidCastException.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class Transform { public Vector3 position, localScale = new Vector3(1, 1, 1); }

	public class GameObject : Object
	{
		public string name;
		public Transform transform = new Transform();
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; Application.objects.Add(this); }
		public GUITexture guiTexture => components.OfType<GUITexture>().FirstOrDefault();
		public static GameObject Find(string name) => Application.objects.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Application.Send(c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color;
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => Application.Later(this, time, methodName);
		public void CancelInvoke(string methodName) => Application.timers.RemoveAll(t => t.owner == this && methodName.Equals(t.job));
		public void StartCoroutine(IEnumerator routine) => Application.Step(this, routine);
	}

	public static class Application
	{
		// The levels the build holds, each building its objects; the host fills it.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, float due, object job)> timers = new List<(MonoBehaviour, float, object)>();
		static string next;

		public static void LoadLevel(string name) => next = name;
		public static float GetStreamProgressForLevel(string name) => levels.ContainsKey(name) ? 1 : 0;
		/// <summary>
		/// This stub only writes the link to the log, unlike Unity, which opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Opened link: " + url);

		internal static void Send(Component c, string message) => c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
		internal static void Later(MonoBehaviour owner, float delay, object job) => timers.Add((owner, Time.time + delay, job));

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, routine);
		}

		static void Frame()
		{
			foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
			{
				if (!b.started) { b.started = true; Send(b, "Start"); }
				Send(b, "Update");
				Send(b, "OnGUI");
			}
			Time.time += Time.deltaTime;
			foreach (var t in timers.Where(t => t.due <= Time.time).ToList())
				if (timers.Remove(t)) { if (t.job is string m) Send(t.owner, m); else Step(t.owner, (IEnumerator)t.job); }
			if (next == null) return;
			objects.RemoveAll(o => !o.kept);
			timers.RemoveAll(t => !t.owner.gameObject.kept);
			// A name missing from levels throws KeyNotFoundException here, after the old objects
			// are already gone, unlike Unity, which logs an error and does not load the level.
			levels[next]();
			Debug.Log("Loaded level " + next);
			next = null;
		}

		// For the host and tests: run frames of game time, click at a pixel (origin bottom left), start again from an empty world.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += Time.deltaTime) Frame();
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			foreach (var o in objects.ToList())
				if (o.guiTexture != null && o.guiTexture.GetScreenRect().Contains(Input.mousePosition))
					foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnMouseDown");
			Input.down = true;
			Frame();
			Input.down = false;
		}

		public static void Clear()
		{
			objects.Clear();
			timers.Clear();
			PlayerPrefs.ints.Clear();
			next = null;
			Time.time = 0;
			Screen.width = 1280;
			Screen.height = 800;
			Prime31.GoogleIAB.owned.Clear();
			Prime31.GoogleIABManager.Clear();
			Prime31.AdMobAndroid.ready = false;
		}
	}
}
