/*
 * Lets the player pick one of three control schemes and marks the chosen one by showing only its
 * yess entry. The choice is saved under CtrlType, the key the in-game UI reads when setting up car
 * controls.
 */
using UnityEngine;

public class CtrlChoose : MonoBehaviour {
	public GameObject[] yess;

	
	public int nowChoose;

	void Start () {
		nowChoose=PlayerPrefs.GetInt("CtrlType",0);
		Freash();
	}

	void Freash()
	{
		for (int i = 0; i < yess.Length; i++) {
			yess[i].SetActive(false);
		}
		yess[nowChoose].SetActive(true);
	}

	public void Choose1()
	{
		nowChoose=0;
		PlayerPrefs.SetInt("CtrlType",nowChoose);
		Freash();
	}

	public void Choose2()
	{
		nowChoose=1;
		PlayerPrefs.SetInt("CtrlType",nowChoose);
		Freash();
	}

	public void Choose3()
	{
		nowChoose=2;
		PlayerPrefs.SetInt("CtrlType",nowChoose);
		Freash();
	}
}
