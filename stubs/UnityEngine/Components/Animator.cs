// Stand-in for the Unity engine: the Animator (it holds no clips; it keeps the state last played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<Type, StateMachineBehaviour> m_Behaviours = new Dictionary<Type, StateMachineBehaviour>();

		public string playingState { get; private set; }

		public void Play(string stateName)
		{
			playingState = stateName;
		}

		/// <summary>The state-machine behaviour of that type, made on the first ask.</summary>
		public T GetBehaviour<T>() where T : StateMachineBehaviour, new()
		{
			StateMachineBehaviour b;
			if (!m_Behaviours.TryGetValue(typeof(T), out b))
				m_Behaviours[typeof(T)] = b = new T();
			return (T)b;
		}
	}
}
