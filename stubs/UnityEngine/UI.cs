// Stand-in for the Unity engine API (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events),
// not the real engine: the UI components the scripts touch, events and the drag interfaces.
// Nothing is drawn; the host reads Text and taps Buttons.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		public bool blocksRaycasts { get; set; } = true;
		public bool interactable { get; set; } = true;
		public float alpha { get; set; } = 1f;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveListener(UnityAction call) => listeners.Remove(call);
		public void RemoveAllListeners() => listeners.Clear();

		/// <summary>Calls the listeners present when it starts, in the order they were added.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData
	{
		public PointerEventData() { }
	}

	public interface IEventSystemHandler { }

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		string value = "";

		public string text { get => value; set => this.value = value ?? ""; }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		internal override Component CloneFor(GameObject owner)
		{
			// Listeners added at run time are not copied.
			Button copy = (Button)base.CloneFor(owner);
			copy.onClick = new ButtonClickedEvent();
			return copy;
		}
	}

	/// <summary>Unity's is a UIBehaviour; only its enabled flag matters here.</summary>
	public class GraphicRaycaster : Behaviour { }

	public class ScrollRect : UIBehaviour
	{
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
	}
}
