// Stand-in for Unity UI: the Text graphic.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(CanvasRenderer))]
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";

		public Color color { get; set; } = Color.white;
	}
}
