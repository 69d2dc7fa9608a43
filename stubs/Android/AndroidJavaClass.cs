// Stand-in for the Unity engine: a Java class reached from C# (the game's activity and Unity's player).
using System;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			if (m_ClassName == UnityPlayerNativeActivity.ClassName && methodName == "invokeJava")
				UnityPlayerNativeActivity.invokeJava((string)args[0], (string)args[1]);
			else
				throw new InvalidOperationException("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
		}

		/// <summary>UnityPlayer.currentActivity: the game's activity.</summary>
		public T GetStatic<T>(string fieldName)
		{
			if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject(UnityPlayerNativeActivity.ClassName);
			throw new InvalidOperationException("java.lang.NoSuchFieldError: " + m_ClassName + "." + fieldName);
		}
	}
}
