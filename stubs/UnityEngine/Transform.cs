// Stand-in for the Unity engine: an object's place in the hierarchy (rotation is kept, not applied).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		[NonSerialized]
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Vector3 m_LocalEulerAngles;
		Vector3 m_LocalScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
		}

		/// <summary>The list holding this transform: the parent's children, or the scene's roots.</summary>
		internal List<Transform> Siblings
		{
			get { return m_Parent != null ? m_Parent.m_Children : GameObject.s_Roots; }
		}

		/// <summary>Moves under the new parent keeping the local values; activity follows the new parent.</summary>
		public void SetParent(Transform parent)
		{
			Siblings.Remove(this);
			m_Parent = parent;
			if (parent != null || !gameObject.m_Asset)
				Siblings.Add(this);
			gameObject.Sync();
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		/// <summary>The child at that "A/B" path, inactive ones too.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.m_Children.FirstOrDefault(c => c.name == part)) == null)
					break;
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public int GetSiblingIndex()
		{
			return Siblings.IndexOf(this);
		}

		public void SetAsLastSibling()
		{
			Siblings.Remove(this);
			Siblings.Add(this);
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalEulerAngles; }
			set { m_LocalEulerAngles = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		Vector3 WorldScale
		{
			get { return m_Parent == null ? m_LocalScale : Scale(m_Parent.WorldScale, m_LocalScale); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + Scale(m_Parent.WorldScale, m_LocalPosition); }
			set
			{
				Vector3 s = m_Parent == null ? Vector3.one : m_Parent.WorldScale;
				Vector3 d = m_Parent == null ? value : value - m_Parent.position;
				m_LocalPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}
}
