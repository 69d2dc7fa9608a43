// Stand-in for the Unity engine: the seeded random number source.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		/// <summary>A whole number from min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return s_Random.Next(min, max);
		}

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}
	}
}
