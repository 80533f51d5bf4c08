// Stand-in for the game engine's UI parts (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems, TMPro), which are not on this machine: only what the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void RemoveListener(UnityAction call) => listeners.Remove(call);

		// Called from a copy, so a listener may remove listeners.
		public void Invoke()
		{
			foreach(UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button: Component
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();

		// The host's part: a press invokes onClick only when the button is interactable.
		public void Press()
		{
			if(interactable)
			{
				onClick.Invoke();
			}
		}
	}

	public class Image: Component
	{
		public Sprite sprite;
	}

	public class GridLayoutGroup: Component
	{
		public Vector2 cellSize;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) {}
	}

	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) => currentSelectedGameObject = selected;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI: UnityEngine.Component
	{
		public string text = "";
		public float fontSize;
		public int maxVisibleCharacters;
	}
}
