// Stand-in for the Unity event system: the data an event carries.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}
}
