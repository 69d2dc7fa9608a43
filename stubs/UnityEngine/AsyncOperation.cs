// Stand-in for the Unity engine: a background operation a coroutine can wait for.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int m_DoneFrame = int.MaxValue;
		internal float m_Progress;

		public bool allowSceneActivation { get; set; } = true;

		public bool isDone
		{
			get { return Time.s_Frame >= m_DoneFrame; }
		}

		public float progress
		{
			get { return isDone ? 1f : m_Progress; }
		}
	}
}
