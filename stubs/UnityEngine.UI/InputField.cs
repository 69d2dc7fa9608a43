// Stand-in for Unity UI: the InputField (the text typed in).
namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
