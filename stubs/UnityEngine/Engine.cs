// Stand-in for the Unity engine: the frame and the scene loads that the host runs, and the static services
// the scripts call (Application, Time, Screen, Input, PlayerPrefs, Debug).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// The host's side of the engine: starts a level and runs the frames.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingLevel;

		// The active objects of the scene, in the order they were made.
		public static IEnumerable<GameObject> SceneObjects => objects.Where(o => o.live).ToList();

		// Clears everything, prefabs and kept objects too, and loads the level.
		public static void Start(string level)
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Finish(o);
			pendingDestroy.Clear();
			Application.hasQuit = false;
			Time.timeScale = 1;
			Application.LoadLevel(level);
			LoadPendingLevel();
		}

		public static void RunFrame()
		{
			foreach (GameObject o in SceneObjects)
			{
				Rigidbody body = o.rigidbody;
				if (body) o.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.started && b.gameObject.live)
				{
					b.started = true;
					b.Send("Start");
				}
			SendToStarted("Update");
			SendToStarted("OnGUI");
			foreach (Object o in pendingDestroy.ToList()) Finish(o);
			pendingDestroy.Clear();
			LoadPendingLevel();
		}

		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && b.gameObject.live) b.Send(message);
		}

		static void LoadPendingLevel()
		{
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept && !o.isPrefab).ToList()) Finish(o);
			Application.loadedLevelName = level;
			Application.levels[level]();
		}

		internal static void Destroy(Object obj)
		{
			if (obj is null) return;
			obj.destroyRequested = true;
			pendingDestroy.Add(obj);
		}

		static void Finish(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) Finish(child.gameObject);
				go.transform.SetParent(null);
				foreach (Component c in go.components.ToList()) Finish(c);
				objects.Remove(go);
			}
			else
			{
				var c = (Component)obj;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b) behaviours.Remove(b);
			}
		}
	}

	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>(); // the host's scene builders
		public static string loadedLevelName;
		public static bool hasQuit; // read by the host

		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => hasQuit = true;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed step of one sixtieth of a second times timeScale, unlike Unity, where deltaTime
		/// is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width => 720;
		public static int height => 1280;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	// Kept in memory; where the host names a file, loaded from it and written back at each SetInt.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				if (pair.Length == 2 && int.TryParse(pair[1], out int value)) values[pair[0].Trim()] = value;
			}
		}

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}

		/// <summary>
		/// Clears memory only and leaves a loaded file as it is until the next SetInt, unlike
		/// Unity, which removes the stored keys.
		/// </summary>
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// The host sets each frame's input.
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Only button 0 is ever down or up here, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}
}
