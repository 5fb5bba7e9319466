/*
 * Shows the user's money in a text, refreshed every half second from just after Start, and opens
 * the shop scene on request.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Coins : MonoBehaviour {
	public Text text;
	// Use this for initialization
	void Start () {
		InvokeRepeating("FreashCoins", 0.01f, 0.5f);
	}

	void FreashCoins()
	{
		text.text = "" + Main.Sington().GetUserData().money;
	}
	
	public void OnShop()
	{
		ChangeScene.StartChange("Shop",2f);
	}
}
