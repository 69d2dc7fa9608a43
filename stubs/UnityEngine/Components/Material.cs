// Stand-in for the Unity engine: a material asset (its name and float properties).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, float> m_Floats;

		public Material(string name)
		{
			this.name = name;
			m_Floats = new Dictionary<string, float>();
		}

		public Material(Material source)
		{
			name = source.name;
			m_Floats = new Dictionary<string, float>(source.m_Floats);
		}

		public void SetFloat(string name, float value)
		{
			m_Floats[name] = value;
		}

		/// <summary>A property never set reads 0.</summary>
		public float GetFloat(string name)
		{
			float value;
			m_Floats.TryGetValue(name, out value);
			return value;
		}
	}
}
