// Stand-in for the Unity engine: the screen, of the game's design height.
namespace UnityEngine
{
	public static class Screen
	{
		public static int height
		{
			get { return 720; }
		}
	}
}
