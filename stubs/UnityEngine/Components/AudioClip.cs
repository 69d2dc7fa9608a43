// Stand-in for the Unity engine: an audio clip asset (no sound data: a clip is its name).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}
}
