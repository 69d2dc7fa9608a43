// Stand-in for the Unity engine: the CanvasRenderer that draws a UI graphic (it keeps its alpha).
namespace UnityEngine
{
	public class CanvasRenderer : Component
	{
		float m_Alpha = 1f;

		public void SetAlpha(float alpha)
		{
			m_Alpha = alpha;
		}

		public float GetAlpha()
		{
			return m_Alpha;
		}
	}
}
