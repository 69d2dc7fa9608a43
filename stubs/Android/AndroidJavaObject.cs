// Stand-in for the Unity engine: a Java object reached from C# (only the game's activity exists here).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string m_ClassName;

		public AndroidJavaObject(string className)
		{
			m_ClassName = className;
		}

		/// <summary>Calls a method of the Java object: the activity answers its folder queries.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			if (m_ClassName == UnityPlayerNativeActivity.ClassName)
				return (T)(object)UnityPlayerNativeActivity.Call(methodName);
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
		}

		/// <summary>Releases the Java reference: nothing is held here.</summary>
		public void Dispose()
		{
		}
	}
}
