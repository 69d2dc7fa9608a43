// Stand-in for the Unity event system: the data a pointer event carries.
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
	}
}
