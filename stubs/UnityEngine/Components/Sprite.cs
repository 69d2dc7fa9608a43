// Stand-in for the Unity engine: a sprite asset (art is not loaded: a sprite is its name and size).
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name, Rect rect = default(Rect))
		{
			this.name = name;
			this.rect = rect;
		}

		public Rect rect { get; private set; }
	}
}
