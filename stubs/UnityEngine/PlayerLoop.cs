// Stand-in for the Unity engine: the player loop, driven by the host and the tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		const double FrameTime = 1.0 / 30;
		static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();

		/// <summary>
		/// One frame of 1/30 s: input, Start then Update, the coroutines and Invokes that are due, the
		/// end-of-frame routines, the destroys, then a pending scene load.
		/// </summary>
		public static void RunFrame()
		{
			Time.s_Frame++;
			Time.deltaTime = (float)(FrameTime * Time.timeScale);
			Time.s_Time += FrameTime * Time.timeScale;
			Time.s_RealTime += FrameTime;
			Input.s_Down.UnionWith(s_Pressed);
			s_Pressed.Clear();
			List<Behaviour> behaviours = GameObject.All.SelectMany(g => g.GetComponents<Behaviour>()).ToList();
			behaviours.ForEach(b => b.Tick(true));
			behaviours.ForEach(b => b.Tick(false));
			Coroutine.Run(false);
			MonoBehaviour.RunInvokes();
			Coroutine.Run(true);
			Object.DestroyDoomed();
			Application.LoadPending();
			Input.s_Down.Clear();
		}

		public static void RunSeconds(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / FrameTime - Time.Epsilon); i > 0; i--)
				RunFrame();
		}

		/// <summary>The key is down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			s_Pressed.Add(key);
		}

		/// <summary>Destroys every object and clears time, PlayerPrefs, loaded assets, routines and input.</summary>
		public static void Reset()
		{
			foreach (Transform root in GameObject.s_Roots.ToArray())
				root.gameObject.DestroyNow();
			Object.s_Doomed.Clear();
			Coroutine.s_All.Clear();
			MonoBehaviour.s_Invokes.Clear();
			Time.s_Time = Time.s_RealTime = 0;
			Time.s_Frame = 0;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.Clear();
			Resources.Clear();
			Application.Reset();
			s_Pressed.Clear();
			Input.s_Down.Clear();
		}
	}
}
