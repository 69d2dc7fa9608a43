// Stand-in for the Unity engine: the base of every engine object (life, copies, destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<Object> s_Doomed = new List<Object>();
		internal bool m_Destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, null);
		}

		/// <summary>Copies the whole tree of a GameObject (or of a component's object) into the scene.</summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c)
					CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.SetParent(parent);
			copy.Spawn();
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, true) { m_Active = source.m_Active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_Components.Skip(1))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform.m_Children)
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}

		/// <summary>
		/// Copies the serialized fields: all of an engine component's own state, a game script's public
		/// or [SerializeField] fields. Other class instances (events, delegates) stay the copy's own.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField))))
						f.SetValue(to, Remap(f.GetValue(from), map, f.GetValue(to)));
		}

		static object Remap(object value, Dictionary<Object, Object> map, object keep)
		{
			switch (value)
			{
			case null:
			case string:
			case ValueType:
				return value;
			case Object o:
				return map.TryGetValue(o, out Object copy) ? copy : o;
			case Array a:
				Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					array.SetValue(Remap(a.GetValue(i), map, a.GetValue(i)), i);
				return array;
			case IList l when l.GetType().IsGenericType && l.GetType().GetGenericTypeDefinition() == typeof(List<>):
				IList list = (IList)Activator.CreateInstance(l.GetType());
				foreach (object item in l)
					list.Add(Remap(item, map, item));
				return list;
			default:
				// Any other class instance keeps the clone's own field value in this stub, unlike
				// Unity, which copies a [Serializable] class's fields into the clone.
				return keep;
			}
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			s_Doomed.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		internal static void DestroyDoomed()
		{
			while (s_Doomed.Count > 0)
			{
				Object o = s_Doomed[0];
				s_Doomed.RemoveAt(0);
				o?.DestroyNow();
			}
		}

		/// <summary>Keeps the object's tree when a scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).m_Kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		/// <summary>The components of that type on the active objects of the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject gives an empty array in this
			// stub, unlike Unity, which returns the active GameObjects.
			return GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components).Where(type.IsInstanceOfType).ToArray();
		}
	}
}
