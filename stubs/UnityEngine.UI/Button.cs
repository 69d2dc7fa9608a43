// Stand-in for Unity UI: the Button.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public bool interactable { get; set; } = true;

		/// <summary>A click invokes onClick only on an active, enabled, interactable button.</summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if (gameObject.activeInHierarchy && enabled && interactable)
				onClick.Invoke();
		}
	}
}
