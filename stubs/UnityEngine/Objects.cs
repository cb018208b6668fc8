// Stand-in for Unity's engine: objects, components and the transform hierarchy of the loaded scene.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool self = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool active { get { return self; } set { SetActive (value); } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = self;
			self = value;
			// Only Awake is sent, on the first activation; Unity also sends OnEnable and OnDisable
			// on each change.
			if (value && !was && !Engine.loading)
				Engine.Wake ();
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			// The name is copied once; in Unity a component's name is always its GameObject's
			// current name.
			c.name = name;
			c.gameObject = this;
			if (c is Transform) {
				components.Remove (transform);
				transform = c as Transform;
			}
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal bool live { get { return enabled && gameObject.activeInHierarchy; } }

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.jobs.Add (new Engine.Job { owner = this, method = methodName, at = Engine.clock + time, rate = repeatRate });
		}

		/// <summary>
		/// This runs even on an inactive object and returns nothing; Unity refuses an inactive
		/// object and returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Job { owner = this, routine = routine });
		}

		// Messages are called by name, public or not, as Unity does; an exception is logged and play goes on.
		internal void Send (string message, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field, so moving a parent leaves its children where they were, unlike
		/// Unity's world position.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Vector3 angles;
		Transform up;

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove (this);
				up = value;
				if (up != null)
					up.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = angles + new Vector3 (xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float flat = Mathf.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 (-Mathf.Atan2 (d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		static float Wrap (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// This is true whenever the source is enabled and active, with no clip or Play call,
		/// unlike Unity.
		/// </summary>
		public bool isPlaying { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Sprite : Object
	{
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
