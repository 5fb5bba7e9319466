// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Drop-shadow effect of the pre-5.2 UI API: ModifyVertices adds offset copies of a graphic's
	/// vertices. Nothing calls it while drawing here (nothing is drawn); callers use it directly.
	/// </summary>
	public class Shadow : UIBehaviour
	{
		protected Shadow() { }

		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
		/// <summary>When true, each copy's alpha is the effect alpha times the source vertex alpha.</summary>
		public bool useGraphicAlpha { get; set; } = true;

		/// <summary>Adds one shadow copy of every vertex, offset by effectDistance.</summary>
		public virtual void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive())
				return;
			ApplyShadow(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
		}

		/// <summary>Turns verts[start..end) into the shadow (moved by (x, y), coloured with color) and
		/// appends unchanged copies after them, so the graphic draws on top of its shadow and the next
		/// pass (an outline's next offset) starts again from the unmoved copies.</summary>
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex vt = verts[i];
				verts.Add(vt);
				Vector3 p = vt.position;
				p.x += x;
				p.y += y;
				vt.position = p;
				Color32 c = color;
				if (useGraphicAlpha)
					c.a = (byte)(c.a * verts[i].color.a / 255);
				vt.color = c;
				verts[i] = vt;
			}
		}
	}
}
