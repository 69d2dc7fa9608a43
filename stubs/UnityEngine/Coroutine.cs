// Stand-in for the Unity engine: coroutines and what they can wait for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>A running routine: resumed by the player loop when what it yielded is done.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> s_All = new List<Coroutine>();
		internal readonly MonoBehaviour m_Owner;
		readonly IEnumerator m_Routine;
		object m_Wait;
		int m_Frame;
		double m_Until;
		bool m_Done;
		Coroutine m_Waiter;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		/// <summary>Steps every routine whose wait is over: the end-of-frame ones only at the frame's end.</summary>
		internal static void Run(bool endOfFrame)
		{
			foreach (Coroutine co in s_All.ToArray())
				if (!co.m_Done && co.m_Wait is WaitForEndOfFrame == endOfFrame && (endOfFrame || co.Due()))
					co.Step();
		}

		bool Due()
		{
			switch (m_Wait)
			{
			case WaitForSeconds:
				return Time.s_Time + Time.Epsilon >= m_Until;
			case AsyncOperation op:
				return op.isDone;
			case Coroutine co:
				return co.m_Done;
			default:
				return Time.s_Frame > m_Frame;
			}
		}

		internal void Step()
		{
			try
			{
				if (!m_Routine.MoveNext())
				{
					Stop();
					if (m_Waiter != null && !m_Waiter.m_Done)
						m_Waiter.Step();
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				Stop();
				return;
			}
			m_Wait = m_Routine.Current;
			m_Frame = Time.s_Frame;
			if (m_Wait is WaitForSeconds w)
				m_Until = Time.s_Time + w.m_Seconds;
			else if (m_Wait is IEnumerator nested)
				m_Wait = m_Owner.StartCoroutine(nested);
			if (m_Wait is Coroutine co && !co.m_Done)
				co.m_Waiter = this;
		}

		internal void Stop()
		{
			m_Done = true;
			s_All.Remove(this);
		}
	}
}
