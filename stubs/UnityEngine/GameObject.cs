// Stand-in for the Unity engine: the scene object holding a transform and components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>The scene's root objects, in order; asset trees are not among them.</summary>
		internal static readonly List<Transform> s_Roots = new List<Transform>();
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Asset;
		internal bool m_Kept;

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_Asset = asset;
			Attach(new RectTransform());
			if (!asset)
				s_Roots.Add(transform);
		}

		public Transform transform
		{
			get { return (Transform)m_Components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Active in the scene: the lifecycle runs.</summary>
		internal bool Live
		{
			get { return !m_Asset && !m_Destroyed && activeInHierarchy; }
		}

		/// <summary>Every live scene object, roots first, each tree in order.</summary>
		internal static IEnumerable<GameObject> All
		{
			get { return s_Roots.ToArray().SelectMany(r => r.gameObject.Tree(true)); }
		}

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			yield return this;
			foreach (Transform child in transform.m_Children.ToArray())
				if (includeInactive || child.gameObject.m_Active)
					foreach (GameObject g in child.gameObject.Tree(includeInactive))
						yield return g;
		}

		public void SetActive(bool value)
		{
			m_Active = value;
			Sync();
		}

		/// <summary>Runs Awake/OnEnable/OnDisable for the tree after its activity may have changed.</summary>
		internal void Sync()
		{
			foreach (GameObject g in Tree(true).ToList())
				foreach (Component c in g.m_Components.ToArray())
					c.Sync();
		}

		/// <summary>Moves a tree built outside the scene into it.</summary>
		internal void Spawn()
		{
			foreach (GameObject g in Tree(true))
				g.m_Asset = false;
			if (transform.parent == null)
				s_Roots.Add(transform);
			Sync();
		}

		internal Component Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				foreach (Type t in r.m_Types)
					if (GetComponent(t) == null)
						AddComponent(t);
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			c.Sync();
			return c;
		}

		public T GetComponent<T>()
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return m_Components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return m_Components.OfType<T>().ToArray();
		}

		/// <summary>The components of that type in the tree, skipping inactive objects unless asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return Tree(includeInactive).SelectMany(g => g.m_Components).OfType<T>().ToArray();
		}

		/// <summary>Calls the method of that name (private too) on every component that has one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in m_Components.ToArray())
				c.Send(methodName, value);
		}

		/// <summary>The first active scene object named so, or at the end of that "A/B" path.</summary>
		public static GameObject Find(string name)
		{
			string[] names = name.Split('/');
			return All.FirstOrDefault(g => g.activeInHierarchy && PathIs(g.transform, names));
		}

		static bool PathIs(Transform t, string[] names)
		{
			for (int i = names.Length - 1; i >= 0; i--, t = t?.parent)
				if (names[i].Length == 0 ? t != null : t == null || t.name != names[i])
					return false;
			return true;
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			List<Component> parts = Tree(true).SelectMany(g => g.m_Components).ToList();
			parts.ForEach(c => c.Disable());
			parts.ForEach(c => c.Kill());
			foreach (GameObject g in Tree(true))
				g.m_Destroyed = true;
			transform.Siblings.Remove(transform);
		}
	}
}
