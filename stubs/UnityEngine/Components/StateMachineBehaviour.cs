// Stand-in for the Unity engine: the base of the scripts an Animator's states carry.
namespace UnityEngine
{
	public abstract class StateMachineBehaviour : Object
	{
	}
}
