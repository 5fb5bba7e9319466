using UnityEngine;

/// <summary>
/// On-screen car controls: one panel per control scheme, in CtrlChoose's order (0..2).
/// </summary>
public class CarControlUI : MonoBehaviour
{
	public GameObject[] ctrlPanels;

	/// <summary>
	/// Shows the panel of the given scheme and hides the others.
	/// </summary>
	public void ChangeCtrl(int ctrlType)
	{
		for (int i = 0; i < ctrlPanels.Length; i++)
		{
			ctrlPanels[i].SetActive(i == ctrlType);
		}
	}
}
