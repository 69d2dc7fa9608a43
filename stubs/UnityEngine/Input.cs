// Stand-in for the Unity engine: key input, fed by the player loop.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		/// <summary>True during the frame the key was pressed in.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}
	}
}
