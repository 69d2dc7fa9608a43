// Stand-in for the Unity engine: the legacy Animation component (it holds no clips, so nothing moves).
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		double m_Start;

		public bool isPlaying { get; private set; }

		/// <summary>Seconds played since the start or the last rewind.</summary>
		public float time
		{
			get { return isPlaying ? (float)(Time.s_Time - m_Start) : 0f; }
		}

		/// <summary>Starts playing; an animation already playing goes on without rewinding, as the engine does.</summary>
		public bool Play()
		{
			if (!isPlaying)
				Rewind();
			isPlaying = true;
			return true;
		}

		public void Rewind()
		{
			m_Start = Time.s_Time;
		}
	}
}
