// Stand-in for the Unity engine: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<(MonoBehaviour owner, string method, double time)> s_Invokes = new List<(MonoBehaviour, string, double)>();

		/// <summary>Runs the routine's first step at once, the rest as its yields allow.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			Coroutine.s_All.Add(co);
			co.Step();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Coroutine.s_All.ToArray())
				if (co.m_Owner == this)
					co.Stop();
		}

		/// <summary>Calls the parameterless method of that name after that much scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			s_Invokes.Add((this, methodName, Time.s_Time + time));
		}

		internal static void RunInvokes()
		{
			foreach (var invoke in s_Invokes.ToArray())
				if (invoke.time <= Time.s_Time + Time.Epsilon && s_Invokes.Remove(invoke))
					invoke.owner.Send(invoke.method);
		}

		internal override void Sync()
		{
			base.Sync();
			if (!gameObject.Live)
				StopAllCoroutines();
		}

		internal override void Kill()
		{
			StopAllCoroutines();
			s_Invokes.RemoveAll(i => i.owner == this);
			base.Kill();
		}
	}
}
