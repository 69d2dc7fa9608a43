// Stand-in for the Unity engine: the application (platform, save folder, scenes, quitting).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android = 11
	}

	public static class Application
	{
		/// <summary>Scene names in the order first loaded: a scene's index. The first scene has none.</summary>
		static readonly List<string> s_Levels = new List<string> { "" };
		static AsyncOperation s_Loading;
		static string s_NextLevel;

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		/// <summary>The save folder "save" beside the program.</summary>
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "save")).FullName; }
		}

		/// <summary>Set by Quit: the host stops.</summary>
		public static bool isQuitting { get; internal set; }

		/// <summary>Destroys every object, so each OnDestroy runs, and saves PlayerPrefs.</summary>
		public static void Quit()
		{
			foreach (Transform root in GameObject.s_Roots.ToArray())
				root.gameObject.DestroyNow();
			PlayerPrefs.Save();
			isQuitting = true;
		}

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			LoadLevelAsync(name);
		}

		/// <summary>The scene loads at the end of a frame once allowSceneActivation is true; till then progress is 0.9.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			s_NextLevel = name;
			return s_Loading = new AsyncOperation();
		}

		/// <summary>
		/// Loads the pending scene: destroys the roots not kept, builds the scene's object from the
		/// MonoBehaviour class of its name if there is one, then sends OnLevelWasLoaded.
		/// </summary>
		internal static void LoadPending()
		{
			if (s_Loading == null)
				return;
			if (!s_Loading.allowSceneActivation)
			{
				s_Loading.m_Progress = 0.9f;
				return;
			}
			string level = s_NextLevel;
			s_Loading.m_DoneFrame = Time.s_Frame;
			s_Loading = null;
			foreach (Transform root in GameObject.s_Roots.ToArray())
				if (!root.gameObject.m_Kept)
					root.gameObject.DestroyNow();
			Type scene = Resources.FindType(level);
			if (scene != null && scene.IsSubclassOf(typeof(MonoBehaviour)))
				Resources.Build(level, scene).Spawn();
			if (!s_Levels.Contains(level))
				s_Levels.Add(level);
			foreach (Behaviour b in GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Behaviour>()).ToList())
				b.Send("OnLevelWasLoaded", s_Levels.IndexOf(level));
		}

		internal static void Reset()
		{
			s_Loading = null;
			isQuitting = false;
			s_Levels.RemoveRange(1, s_Levels.Count - 1);
		}
	}
}
