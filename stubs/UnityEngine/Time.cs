// Stand-in for the Unity engine: simulated time, advanced by the player loop one frame at a time.
namespace UnityEngine
{
	public static class Time
	{
		internal const double Epsilon = 1e-4;
		internal static double s_Time;
		internal static double s_RealTime;
		internal static int s_Frame;

		public static float timeScale { get; set; } = 1f;

		public static float deltaTime { get; internal set; }

		/// <summary>Unscaled simulated seconds: nothing waits for the wall clock.</summary>
		public static float realtimeSinceStartup
		{
			get { return (float)s_RealTime; }
		}
	}
}
