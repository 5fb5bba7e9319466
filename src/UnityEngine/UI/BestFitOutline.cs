/*
 * Draws a Text outline whose offset shrinks along with best-fit text. Four shadow passes are
 * applied at the diagonal offsets of effectDistance, each scaled by the font size best-fit
 * actually chose relative to the maximum size.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/BestFit Outline", 15)]
    public class BestFitOutline : Shadow
    {
        protected BestFitOutline()
        { }
        
		
        public override void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;
          
			var text = GetComponent<Text>();
            
			float scale = 1f;
			if(text && text.resizeTextForBestFit){
				// For example, if best fit used size 29 with a maximum of 40, the scale is 29 / 39
				// ≈ 0.74. Text without best fit keeps scale 1.
				scale = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / ( text.resizeTextMaxSize - 1);
			}

            var start = 0;
            var end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, effectDistance.y * scale);

            // Each later pass starts where the previous one ended and runs to the list's current
            // count, so each diagonal offset covers the vertices present before it.
            start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, effectDistance.x * scale, -effectDistance.y * scale);
            
			start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, effectDistance.y * scale);
            
			start = end;
            end = verts.Count;
            ApplyShadow(verts, effectColor, start, verts.Count, -effectDistance.x * scale, -effectDistance.y * scale);
        }
    }
}
