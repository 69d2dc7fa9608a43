// Stand-in for the Unity engine: the Animator. It holds no clips, so a state it plays ends at the next
// frame, when its state-machine behaviours are told that the state exits.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<Type, StateMachineBehaviour> m_Behaviours = new Dictionary<Type, StateMachineBehaviour>();
		int m_PlayedFrame = -1;

		public void Play(string stateName)
		{
			m_PlayedFrame = Time.s_Frame;
		}

		void Update()
		{
			if (m_PlayedFrame < 0 || m_PlayedFrame == Time.s_Frame)
				return;
			m_PlayedFrame = -1;
			foreach (StateMachineBehaviour b in new List<StateMachineBehaviour>(m_Behaviours.Values))
				b.OnStateExit(this, new AnimatorStateInfo(), 0);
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
