// Stand-in for Unity's event system interfaces, event data and ExecuteEvents (UnityEngine.EventSystems).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class EventSystem : MonoBehaviour { }

	public class BaseEventData
	{
		/// <summary>
		/// The event system is not kept, unlike Unity's BaseEventData, which stores it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } =
			(handler, data) => handler.OnPointerDown((PointerEventData)data);

		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } =
			(handler, data) => handler.OnPointerUp((PointerEventData)data);

		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } =
			(handler, data) => handler.OnPointerClick((PointerEventData)data);

		// Calls the handler on each of the object's components that implement T, skipping inactive or disabled Behaviours.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null) return false;
			var handlers = new List<T>();
			foreach (Component c in target.GetComponents<Component>()) {
				if (c is T handler && (!(c is Behaviour b) || b.isActiveAndEnabled)) handlers.Add(handler);
			}
			foreach (T handler in handlers) {
				try { functor(handler, eventData); }
				catch (System.Exception e) { Debug.LogException(e); }
			}
			return handlers.Count > 0;
		}
	}
}
