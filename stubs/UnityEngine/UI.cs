// Stand-in for Unity's engine: the UI components and the click event that the scenes wire.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite overrideSprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Image image = new Image ();
		public UnityEvent onClick = new UnityEvent ();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener (UnityAction call)
		{
			calls += call;
		}

		public void Invoke ()
		{
			if (calls != null)
				calls ();
		}
	}
}

namespace UnityEngine.EventSystems
{
}
