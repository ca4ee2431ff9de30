// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): images, texts,
// buttons with their onClick, the scrollbar (size clamped to 0..1, as Unity does), the scroll view, and the
// pointer events that the EventSystem hands to a handler. Only the members that the scripts and the example call.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}

	public class Scrollbar : Behaviour
	{
		float sizeValue;

		public float size {
			get { return sizeValue; }
			set { sizeValue = Mathf.Clamp01 (value); }
		}
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 normalizedPosition;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public Camera pressEventCamera;
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine
{
	public static class RectTransformUtility
	{
		// A screen-space canvas: the rectangle's position is its place on the screen, in pixels.
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}
}
