// Stand-in for Unity UI: the Image graphic.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(CanvasRenderer))]
	public class Image : MonoBehaviour
	{
		static Material s_DefaultMaterial;
		Material m_Material;
		float m_FillAmount = 1f;

		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;

		/// <summary>The material set, else the shared default UI material: never null.</summary>
		public Material material
		{
			get
			{
				if (m_Material != null)
					return m_Material;
				if (s_DefaultMaterial == null)
					s_DefaultMaterial = new Material("Default UI Material");
				return s_DefaultMaterial;
			}
			set { m_Material = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		/// <summary>Sizes the object to the sprite's own size.</summary>
		public void SetNativeSize()
		{
			if (sprite == null)
				return;
			RectTransform rt = GetComponent<RectTransform>();
			rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, sprite.rect.width);
			rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sprite.rect.height);
		}
	}
}
