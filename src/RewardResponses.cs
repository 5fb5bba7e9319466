/*
 * Credits coin, gold and experience rewards to the user data held by Main and shows them on
 * screen. CoinReward and GoldReward play the cash popup and add the amount when its animation
 * ends, or add it at once with the purchase sound when the popup references are unset. The
 * WithAnim methods add the amount immediately. After the popup animation they count TargetText and
 * TargetTotalText upward with DoAnim and double the number in TargetMultiText. Those methods
 * expect a WatchAdGetReward component on the same object.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;

public class RewardResponses : MonoBehaviour
{
    public GameObject cashAnim;
    public Text cashAnimText;
    public Text TargetText;
    public Text TargetTotalText;
    public Text TargetMultiText;


    void Start()
    {
        // Hides the cash popup at start; each reward method shows it through GetRewardAnim.
        if(cashAnim != null)
        {
            cashAnim.SetActive(false);
		}
	}

    public void CoinReward(int coin)
    {
		if (cashAnimText != null && cashAnim != null)
		{
			// With the popup, money is credited only after animTime, so reading the balance right
			// after this call still shows the old value.
			cashAnimText.text = "+" + coin.ToString();

            GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
			getReward.PlayAnim();
			
			DOVirtual.DelayedCall(getReward.animTime,
			
			delegate (){
        
					MasterAudio.PlaySound("Buy");
					Main.Sington().GetUserData().money += coin;
	        });


		}
		else
		{
			// Without the popup references, the money is credited immediately.
			Main.Sington().GetUserData().money += coin;
            MasterAudio.PlaySound("Buy");
		}
	}

    public void GoldReward(int gold)
    {
        if (cashAnimText != null && cashAnim != null)
        {
            cashAnimText.text = "+" + gold.ToString();

			 		GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
			getReward.PlayAnim();
			
			DOVirtual.DelayedCall(getReward.animTime,
			
			delegate (){
        
					MasterAudio.PlaySound("Buy");
					Main.Sington().GetUserData().gold += gold;
	        });
 
        }
        else
        {
            Main.Sington().GetUserData().gold += gold;
            MasterAudio.PlaySound("Buy");
        }
    }

    public void CoinRewardCoinWithAnim(int count)
    {

        // TargetText must hold an integer string, which becomes the count-up start. Money is
        // credited here, before any animation, unlike CoinReward.
        int reward = int.Parse(TargetText.text.ToString());
            Main.Sington().GetUserData().money += count;

            if (cashAnimText != null)
            {
                cashAnimText.text = string.Empty + count;
            }

            if (cashAnim != null)
            {
                GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
                getReward.PlayAnim();

                // Hides the ad button as soon as the popup starts. The whole WatchAdGetReward
                // object is deactivated only when the TargetText count finishes.
                GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);

                DOVirtual.DelayedCall(getReward.animTime,
                    delegate ()
                    {
                        MasterAudio.PlaySound("Buy");
                        if (TargetText != null)
                        {

                            MasterAudio.PlaySound("GetReward");
                            // For example, TargetText at 50 with a count of 50 counts from 50 to
                            // 100 over one second.
                            StartCoroutine(DoAnim(TargetText, reward, reward + count, 1.0f, () =>
                            {
                                GetComponent<WatchAdGetReward>().gameObject.SetActive(false);

                            }));
                        }
                        if (TargetTotalText != null)
                        {
                            int totalReward = int.Parse(TargetTotalText.text.ToString());
                            StartCoroutine(DoAnim(TargetTotalText, totalReward, totalReward + count, 1.0f, () =>
                            {

                            }));
                        }

                        if (TargetMultiText != null)
                        {
                            string multi = TargetMultiText.text;
                            // TargetMultiText is expected as one leading character followed by an
                            // integer. Remove(0, 1) drops that character, so "x2" parses as 2 and
                            // is shown as "x4".
                            int m_int = int.Parse(multi.Remove(0, 1));
                            string resultInt = (2 * m_int).ToString();
                            TargetMultiText.text = "x" + resultInt;

                        }
                    });
            }
        
    }

    public void GoldRewardCoinWithAnim(int count)
    {

        // Same flow as CoinRewardCoinWithAnim, but it credits gold.
        int reward = int.Parse(TargetText.text.ToString());
        Main.Sington().GetUserData().gold += count;

        if (cashAnimText != null)
        {
            cashAnimText.text = string.Empty + count;
        }

        if (cashAnim != null)
        {
            GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
            getReward.PlayAnim();

            GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);

            DOVirtual.DelayedCall(getReward.animTime,
                delegate ()
                {
                    MasterAudio.PlaySound("Buy");
                    if (TargetText != null)
                    {
                        MasterAudio.PlaySound("GetReward");
                        StartCoroutine(DoAnim(TargetText, reward, reward + count, 1.0f, () =>
                        {
                            GetComponent<WatchAdGetReward>().gameObject.SetActive(false);

                        }));
                    }
                    if (TargetTotalText != null)
                    {
                        int totalReward = int.Parse(TargetTotalText.text.ToString());
                        StartCoroutine(DoAnim(TargetTotalText, totalReward, totalReward + count, 1.0f, () =>
                        {

                        }));
                    }

                    if (TargetMultiText != null)
                    {
                        string multi = TargetMultiText.text;
                        int m_int = int.Parse(multi.Remove(0, 1));
                        string resultInt = (2 * m_int).ToString();
                        TargetMultiText.text = "x" + resultInt;

                    }
                });
        }

    }

    /// <summary>
    /// Same flow as CoinRewardCoinWithAnim, but it credits experience.
    /// </summary>
    public void ExpRewardCoinWithAnim(int count)
    {

        // TargetText counts up from its own value and TargetTotalText from the total.
        int reward = int.Parse(TargetText.text.ToString());
        Main.Sington().GetUserData().exp += count;

        if (cashAnimText != null)
        {
            cashAnimText.text = string.Empty + count;
        }

        if (cashAnim != null)
        {
            GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
            getReward.PlayAnim();

            GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);

            DOVirtual.DelayedCall(getReward.animTime,
                delegate ()
                {
                    MasterAudio.PlaySound("Buy");
                    if (TargetText != null)
                    {
                        MasterAudio.PlaySound("GetReward");
                        StartCoroutine(DoAnim(TargetText, reward, reward + count, 1.0f, () =>
                        {
                            GetComponent<WatchAdGetReward>().gameObject.SetActive(false);

                        }));
                    }
                    if (TargetTotalText != null)
                    {
                        int totalReward = int.Parse(TargetTotalText.text.ToString());
                        StartCoroutine(DoAnim(TargetTotalText, totalReward, totalReward + count, 1.0f, () =>
                        {

                        }));
                    }

                    if (TargetMultiText != null)
                    {
                        string multi = TargetMultiText.text;
                        int m_int = int.Parse(multi.Remove(0, 1));
                        string resultInt = (2 * m_int).ToString();
                        TargetMultiText.text = "x" + resultInt;

                    }
                });
        }

    }


    /// <summary>
    /// Credits the full TargetText value whatever pesent is; pesent only sets the displayed target.
    /// With 80 and pesent 1, it credits 80 and counts 80 to 160. With pesent 0.5, it credits 80 and
    /// counts to 120.
    /// </summary>
    public void CoinRewardWithAnim(float pesent = 1)
    {

        int reward = int.Parse(TargetText.text.ToString());
        Main.Sington().GetUserData().money += reward;

        if (cashAnimText != null)
        {
            cashAnimText.text = "+" + TargetText.text;
        }

        if (cashAnim != null)
        {
            GetRewardAnim getReward = cashAnim.GetComponent<GetRewardAnim>();
            getReward.PlayAnim();

			DOVirtual.DelayedCall(getReward.animTime,
				delegate (){
					MasterAudio.PlaySound("Buy");
					if (TargetText != null)
					{

						MasterAudio.PlaySound("GetReward");
						StartCoroutine(DoAnim(TargetText, reward, (int)(reward + reward * pesent), 1.0f, () =>
						{
							// Here only the ad button hides when the count ends, and the
							// WatchAdGetReward object stays active.
							GetComponent<WatchAdGetReward>().watchAdButton.gameObject.SetActive(false);

						}));
					}
					if (TargetTotalText != null)
					{
						int totalReward = int.Parse(TargetTotalText.text.ToString());
						// The (int) cast truncates the target. With a total of 200, a reward of 80
						// and pesent 0.5, the total counts to 240.
						StartCoroutine(DoAnim(TargetTotalText, totalReward, (int)(totalReward + reward * pesent), 1.0f, () =>
						{

						}));
					}

					if (TargetMultiText != null)
					{
						string multi = TargetMultiText.text;
						int m_int = int.Parse(multi.Remove(0,1));
						string resultInt = (2 * m_int).ToString();
						TargetMultiText.text = "x" + resultInt;

					}
		});
        }
    }

    /// <summary>
    /// Interpolates linearly from from to to over time seconds, one step per frame. When
    /// TimeManager.scale is 0, it advances with unscaled time so the count still runs. After the
    /// loop, the label is set exactly to to before the callback runs.
    /// </summary>
    public IEnumerator DoAnim(Text numberText, int from, int to, float time = 2, Action callback = null)
    {
        float timer = 0;
        while (timer <= time)
        {
            if (TimeManager.scale == 0)
            {
                timer += Time.unscaledDeltaTime;
            }
            else
            {
                timer += Time.deltaTime;
            }
            numberText.text = ((int)(from + (timer / time * (to - from)))).ToString();
            yield return null;
        }

        numberText.text = to.ToString();

        if (callback != null)
        {
            callback();
        }
    }
}
