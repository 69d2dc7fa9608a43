// Stand-in for the Unity engine: the SpriteRenderer (the sprite an art object shows).
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}
}
