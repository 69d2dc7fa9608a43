// Stand-in for the Unity engine: a component that can be switched on and off, with the lifecycle messages.
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool m_Enabled = true;
		internal bool m_Awoken;
		internal bool m_Started;
		/// <summary>OnEnable was sent and OnDisable not since: the component runs.</summary>
		internal bool m_Running;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				m_Enabled = value;
				Sync();
			}
		}

		internal override void Sync()
		{
			if (gameObject.Live && !m_Awoken)
			{
				m_Awoken = true;
				Send("Awake");
			}
			bool run = gameObject.Live && m_Enabled && !m_Destroyed;
			if (run != m_Running)
			{
				m_Running = run;
				Send(run ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Start before the first Update; a Start that is a routine runs as a coroutine.</summary>
		internal void Tick(bool start)
		{
			if (!m_Running)
				return;
			if (start && !m_Started)
			{
				m_Started = true;
				if (Send("Start") is IEnumerator routine)
					((MonoBehaviour)this).StartCoroutine(routine);
			}
			else if (!start && m_Started)
				Send("Update");
		}

		internal override void Disable()
		{
			if (m_Running)
			{
				m_Running = false;
				Send("OnDisable");
			}
		}

		internal override void Kill()
		{
			if (m_Awoken)
				Send("OnDestroy");
			base.Kill();
		}
	}
}
