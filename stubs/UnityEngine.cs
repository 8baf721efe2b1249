// A plain stand-in for the Unity engine, not Unity: only the members that the scripts and the example
// call, and a player loop as small as it can be. It draws, plays and simulates nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public struct Vector2 { public float x, y; }

	public struct Vector3 { public float x, y, z; }

	public class GameObject
	{
		internal static readonly List<GameObject> scene = new ();
		internal readonly List<Component> components = new ();
		readonly string path;

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name, GameObject parent = null)
		{
			path = parent?.path + "/" + name;
			scene.Add (this);
		}

		// "/A/B" is a path from the root; a plain name is found at any depth.
		public static GameObject Find (string name)
		{
			return scene.Find (o => name.StartsWith ("/") ? o.path == name : o.path.EndsWith ("/" + name));
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add (new PlayerLoop.Repeating { target = this, method = methodName, due = PlayerLoop.time + time, rate = repeatRate });
		}
	}

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
	}

	public static class Time { public static float timeScale = 1, deltaTime; }

	public static class AudioListener { public static float volume = 1; }

	public static class Application
	{
		public static int loadedLevel = -1;

		public static void LoadLevel (int index) { loadedLevel = index; }
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static KeyCode keyDown; // set by the example or a test, down for one frame

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new ();

		public static int GetInt (string key, int defaultValue) { return ints.GetValueOrDefault (key, defaultValue); }

		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}

	// Calls the scripts' Awake, Start, Update and InvokeRepeating methods by name.
	public static class PlayerLoop
	{
		// A power of two, so that whole seconds of frames add up without rounding.
		public const float frameTime = 1 / 64f;

		internal class Repeating { public MonoBehaviour target; public string method; public float due, rate; }

		internal static readonly List<Repeating> invokes = new ();
		internal static float time;
		static readonly HashSet<MonoBehaviour> started = new ();

		// Sets the engine back as a new run finds it.
		public static void NewScene ()
		{
			GameObject.scene.Clear ();
			invokes.Clear ();
			started.Clear ();
			PlayerPrefs.ints.Clear ();
			time = 0;
			Time.timeScale = AudioListener.volume = 1;
			Application.loadedLevel = -1;
		}

		// Awake, then Start, for each script that has not started yet.
		public static void Start ()
		{
			var fresh = Behaviours ().Where (started.Add).ToList ();
			fresh.ForEach (b => Send (b, "Awake"));
			fresh.ForEach (b => Send (b, "Start"));
		}

		public static void Frame ()
		{
			Start ();
			time += Time.deltaTime = frameTime * Time.timeScale;
			Behaviours ().ForEach (b => Send (b, "Update"));
			foreach (var r in invokes)
				for (; r.due <= time; r.due += r.rate)
					Send (r.target, r.method);
			Input.keyDown = KeyCode.None;
		}

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds; t += frameTime)
				Frame ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return GameObject.scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Send (MonoBehaviour target, string method)
		{
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
