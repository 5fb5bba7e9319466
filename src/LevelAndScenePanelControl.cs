/*
 * Shows or hides a panel through its UITween list, or by scaling it to one or zero when that list
 * is empty. A static accessor exposes the most recently started instance. The button handler swaps
 * the current widget for the mode select panel.
 */
using UnityEngine;
using milaTor.Widget;

public class LevelAndScenePanelControl : MonoBehaviour {
	private static LevelAndScenePanelControl _instance=null;
	public static LevelAndScenePanelControl instance{
		get{
			return _instance;
		}
	}
	public bool isShow;
	public UITween[] uitween;
	void Start () {
		// Until Start has run, instance returns null.
		_instance=this;
		isShow=false;
	}
	[ContextMenu("Show")]
	public void Show()
	{
		isShow=true;
		// With no tweens assigned, scaling stands in for the show animation.
		if (uitween.Length>0) {
			for(int i=0;i<uitween.Length;i++)
			{
				uitween[i].Show();
			}
		} else {
			transform.localScale=Vector3.one;
		}
	}
	[ContextMenu("Hide")]
	public void Hide()
	{
		isShow=false;
		if (uitween.Length>0) {
			for(int i=0;i<uitween.Length;i++)
			{
				uitween[i].Hide();
			}
		} else {
			transform.localScale=Vector3.zero;
		}
	}
	public void ButtonClicked()
	{
        UITween.SetTweenShow("LevelSelect");
        WidgetManager.Instance.Pop(true);
        WidgetManager.Instance.Push(WidgetName.ModeselectPanel, true, true,false, false);
	}
}
