// Stand-in for Unity's engine: the frame loop that calls the scripts' messages, scene loading, time, input and saved settings.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Job
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double at, rate;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Job> jobs = new List<Job> ();
		internal static bool loading;
		internal static double clock;

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							found.Add ((MonoBehaviour)c);
			return found;
		}

		internal static void Wake ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awake) {
					b.awake = true;
					b.Send ("Awake");
				}
		}

		internal static void Load (int scene)
		{
			objects.Clear ();
			jobs.Clear ();
			Application.loadedLevel = scene;
			loading = true;
			Application.build (scene);
			loading = false;
			Wake ();
			Starts ();
		}

		// Start runs once, before the first Update: on load, or for objects activated since, as the next frame begins.
		static void Starts ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.live && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
		}

		internal static void Step (Job job)
		{
			jobs.Remove (job);
			if (!job.routine.MoveNext ())
				return;
			WaitForSeconds wait = job.routine.Current as WaitForSeconds;
			job.at = clock + (wait == null ? 0 : wait.seconds);
			jobs.Add (job);
		}

		internal static void Frame (float seconds)
		{
			Starts ();
			List<MonoBehaviour> live = Behaviours ();
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour b in live)
				if (b.live)
					b.Send ("Update");
			foreach (Job job in jobs.ToArray ())
				if (job.owner.gameObject.activeInHierarchy && clock >= job.at - 0.0001) {
					if (job.routine != null)
						Step (job);
					else {
						job.at += job.rate;
						job.owner.Send (job.method);
					}
				}
			foreach (MonoBehaviour b in live)
				if (b.live)
					b.Send ("LateUpdate");
			Input.touches = new Touch[0];
			Input.key = null;
			if (Application.next >= 0) {
				int scene = Application.next;
				Application.next = -1;
				Load (scene);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static string[] levels = new string[0];
		internal static Action<int> build;
		internal static int next = -1;
		internal static bool quit;

		public static void LoadLevel (int index)
		{
			next = index;
		}

		public static void LoadLevel (string name)
		{
			int index = Array.IndexOf (levels, name);
			if (index < 0)
				Debug.LogError ("Scene '" + name + "' is not in the build");
			else
				next = index;
		}

		/// <summary>
		/// This only logs the address; Unity's OpenURL opens it.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for the life of the process; Unity's PlayerPrefs are saved to disk
		/// and survive restarts.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		/// <summary>
		/// GetKey and GetKeyDown both hold only for the single frame that a key command lasts; in
		/// Unity, GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey (KeyCode key)
		{
			return Input.key == key;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Input.key == key;
		}
	}

	public static class Resources
	{
		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject o in Engine.objects)
				if (type.IsInstanceOfType (o))
					found.Add (o);
				else
					found.AddRange (o.components.FindAll (type.IsInstanceOfType));
			return found.ToArray ();
		}
	}
}
