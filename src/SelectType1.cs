/*
 * Feeds the paging drag base by reading and writing a single valueAxis component of
 * content.anchoredPosition3D, so the page value moves the content rectangle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class SelectType1 : PageSelectDragerTypes {


    protected override float Getter
    {
        get
        {
			return GetValue(content.anchoredPosition3D , valueAxis);
        }
    }

    protected override float Setter
    {
        set
        {

            var pos = content.anchoredPosition3D;
			SetValue(ref pos , valueAxis ,value);

            content.anchoredPosition3D = pos;
        }
    }
}
