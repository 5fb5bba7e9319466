/*
 * ClickBuy starts a purchase of key through SDKManager; on success, BuySucceeded adds AddCoin to
 * the user's money and destroys this offer object.
 */
using UnityEngine;

public class SpecialOffer : SDKComponent
{
    public string key;
    public int AddCoin;
    public bool removeAd;
    public void ClickBuy()
    {
        SDKManager.Instance().BillItem(this, key);
    }

    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        Debug.Log("BuyOK");
        if (removeAd)
        {
        }
        Destroy(this.gameObject);
    }
}
