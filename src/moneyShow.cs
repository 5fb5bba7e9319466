/*
 * Polls one currency field of the user data every half second and passes it to the base class's
 * FreashCoins, which animates the text toward the new value. The base class starts this coroutine
 * on enable and stops it on disable, so polling only runs while the object is active. Each branch
 * waits in real time when isAlwaysUseRealTime is set or TimeManager.scale is zero, and in scaled
 * time otherwise.
 */
using UnityEngine;
using System.Collections;

public class moneyShow : NumberShowWithAnim
{
    public override void OnEnable()
    {
        base.OnEnable();
		Debug.Log("change money" );
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
	/// <summary>
	/// Selects which user-data field DoUpdate reads; each value has its own branch below.
	/// </summary>
	public enum moneyType{
		money,gold,diamon,exp,coin

	}
	public moneyType _moneyType;
    /// <summary>
    /// When set, every wait uses real time, whatever TimeManager.scale is.
    /// </summary>
    public bool isAlwaysUseRealTime;
	public override IEnumerator DoUpdate ()
	{
        if (_moneyType == moneyType.money)
        {
            // On the first call in this component's life, FreashCoins writes the value straight to
            // the text; later calls with a different value start a one-second count.
            FreashCoins(Main.Sington().GetUserData().money);
            // Loops until the base class stops the coroutine on disable.
            while (true)
            {
                if (isAlwaysUseRealTime)
                {
                    // WaitForRealSeconds polls realtimeSinceStartup, which keeps advancing when
                    // the time scale is zero.
                    yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    FreashCoins(Main.Sington().GetUserData().money);
                }
                else
                {
                    // The scale is checked before each wait, so pausing or resuming changes the
                    // wait type from the next poll on.
                    if (TimeManager.scale == 0)
                    {
                        yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    // A change lands here at most half a second late; while a count is still
                    // running, FreashCoins ignores it until a later poll.
                    FreashCoins(Main.Sington().GetUserData().money);
                }
            }
        }
        else if (_moneyType == moneyType.gold)
        {
            // Same loop as the money branch, reading gold.
            FreashCoins(Main.Sington().GetUserData().gold);
            while (true)
            {
                if (isAlwaysUseRealTime)
                {
                    yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    FreashCoins(Main.Sington().GetUserData().gold);
                }
                else
                {
                    if (TimeManager.scale == 0)
                    {
                        yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    FreashCoins(Main.Sington().GetUserData().gold);
                }
            }
        }
        else if (_moneyType == moneyType.diamon)
        {
            // Same loop, reading diamond.
            FreashCoins(Main.Sington().GetUserData().diamond);
            while (true)
            {
                if (isAlwaysUseRealTime)
                {
                    yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    FreashCoins(Main.Sington().GetUserData().diamond);
                }
                else
                {
                    if (TimeManager.scale == 0)
                    {
                        yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    FreashCoins(Main.Sington().GetUserData().diamond);
                }
            }
        }
        else if (_moneyType == moneyType.exp)
        {
            // Same loop, reading exp.
            FreashCoins(Main.Sington().GetUserData().exp);
            while (true)
            {
                if (isAlwaysUseRealTime)
                {
                    yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    FreashCoins(Main.Sington().GetUserData().exp);
                }
                else
                {
                    if (TimeManager.scale == 0)
                    {
                        yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    FreashCoins(Main.Sington().GetUserData().exp);
                }
            }
        }
        else if (_moneyType == moneyType.coin)
        {
            // Same loop, reading coin; any other moneyType value matches no branch and the
            // coroutine ends at once.
            FreashCoins(Main.Sington().GetUserData().coin);
            while (true)
            {
                if (isAlwaysUseRealTime)
                {
                    yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    FreashCoins(Main.Sington().GetUserData().coin);
                }
                else
                {
                    if (TimeManager.scale == 0)
                    {
                        yield return StartCoroutine(moneyShow.CoroutineUtil.WaitForRealSeconds(0.5f));
                    }
                    else
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                    FreashCoins(Main.Sington().GetUserData().coin);
                }
            }
        }
	}
}
