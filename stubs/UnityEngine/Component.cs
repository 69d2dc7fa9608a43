// Stand-in for the Unity engine: a part of a GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		/// <summary>
		/// Calls this component's method of that name, private ones and those of base classes too, as the
		/// engine calls its messages; what it throws is logged. Gives what the method returns.
		/// </summary>
		internal object Send(string method, object arg = null)
		{
			if (!s_Methods.TryGetValue((GetType(), method), out MethodInfo m))
				s_Methods[(GetType(), method)] = m = FindMethod(GetType(), method);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						return m;
			return null;
		}

		internal virtual void Sync()
		{
		}

		internal virtual void Disable()
		{
		}

		internal virtual void Kill()
		{
			m_Destroyed = true;
		}

		/// <summary>Destroys just this component (never the transform).</summary>
		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			Disable();
			Kill();
			m_GameObject.m_Components.Remove(this);
		}
	}
}
