// Stand-in for the Unity event system: sending a pointer event to an object's handlers.
namespace UnityEngine.EventSystems
{
	public delegate void EventFunction<T>(T handler, BaseEventData eventData);

	public static class ExecuteEvents
	{
		public static readonly EventFunction<IEventSystemHandler> pointerDownHandler = (h, d) => (h as IPointerDownHandler)?.OnPointerDown((PointerEventData)d);
		public static readonly EventFunction<IEventSystemHandler> pointerUpHandler = (h, d) => (h as IPointerUpHandler)?.OnPointerUp((PointerEventData)d);
		public static readonly EventFunction<IEventSystemHandler> pointerClickHandler = (h, d) => (h as IPointerClickHandler)?.OnPointerClick((PointerEventData)d);

		/// <summary>Calls the function on every component of the target that is a handler, in component order.</summary>
		public static void Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			foreach (T handler in target.GetComponents<T>())
				functor(handler, eventData);
		}
	}
}
