// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Transform of a UI object. No layout is computed: anchoredPosition mirrors localPosition x/y and
	/// anchoredPosition3D mirrors localPosition; anchors and pivot are held as set.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}

		public Vector3 anchoredPosition3D { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
	}
}
