/*
 * Drives the in-game parking HUD and the end-of-level panels. It runs the clock text and opens the
 * pause, fail, win and result panels through named UITween entries. It fills three copies of the
 * win reward texts, then animates and credits experience and diamond rewards. Start reads ModeInfo
 * to decide what runs: the clock only ticks in career mode, mission mode starts a once-a-second
 * loop that copies TimeSystem's clock and light state into materials, and non-mission modes fade
 * out the black mask. SetWinInfo must run before ClaimAfterWatch, because it stores the baseExp
 * that the claim animation counts up from.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour {
	public CarParkGameRule gameRule;
	public Text gameTimeText;
	public Text gameTimeText2;
	public Text goodText;
	public Text infoText;
	public Text infoText_GameOver;
	public GameObject pause;
	public GameObject win;
	public GameObject winCompare;
	public GameObject winAll;
	public GameObject watchAdInComplete;
	public GameObject fail;

	public GameObject result;
	public Text starBonue, timeBonus, totalBonus, starInfo, timeInfo,guideInfo,toatlDiamond,totalExp;
	public Text starBonue1, timeBonus1, totalBonus1, starInfo1, timeInfo1, guideInfo1, toatlDiamond1, totalExp1;
	public Text starBonue2, timeBonus2, totalBonus2, starInfo2, timeInfo2, guideInfo2, toatlDiamond2, totalExp2;

	public Text freeBonue,freeTotalInfo;
	public Text traillerBonue,traillerTotalInfo;
	public Text bestTime;

	public Text expAnimaText;
	public GetRewardAnim expAnim;
	public Text diamondText,guideText;
	public GetRewardAnim diamondAnim;
	public GameObject blackmask;
	public bool isShowFail;
	public float balcktime = 2f;
	
	/// <summary>
	/// Start clears this for any mode other than career, which stops FreashTime from writing the
	/// clock texts.
	/// </summary>
	private bool useUpdate = true;

	/// <summary>
	/// Holds the last light state written to materialLight. ShowTime compares against it, so the
	/// materials are only rewritten when TimeSystem's state flips.
	/// </summary>
	public bool isCloseLight;

	/// <summary>
	/// Experience from the last SetWinInfo call (time bonus plus eaten exp), used as the start
	/// value of the count-up after watching an ad.
	/// </summary>
	public int baseExp;
	public int watchAdAddexp=350;

	public GameObject[] hideUI;

	public Text timeShow;
	public Image dayImage;
	public Sprite daySprite, nightSprite;

	public Material[] materialLight;

	public Text timeAdditionScaleValue;

	void Start () {
		FreshNowTimeScale();
		// Runs after one second, and again each time the pause panel closes, to apply the saved
		// control type to every CarControlUI found in the scene.
		Invoke ("FreashCtrl", 1f);
		DOVirtual.DelayedCall(1f, () => {

			if(ModeInfo.GetSington().IsInFreeMode()||ModeInfo.GetSington().IsInMissionMode())
			{
				UITween.ShowTween("FreeModeTip");
				DOVirtual.DelayedCall(3f, ()=> 
					{
						UITween.SetTweenHide("FreeModeTip");
					});
			}

			if (ModeInfo.GetSington().IsInMissionMode())
			{
				if (TimeSystem.GetSingle().IsCloseLight)
				{
					isCloseLight = true;
					// Lights off writes 0 to _LightValue of every material and lights on writes
					// 0.7. Outside mission mode the value is always set to 0.
					for (int i = 0; i < materialLight.Length; i++)
					{
						materialLight[i].SetFloat("_LightValue", 0);
					}
				}
				else
				{
					isCloseLight = false;
					for (int i = 0; i < materialLight.Length; i++)
					{
						materialLight[i].SetFloat("_LightValue", 0.7f);
					}
				}

				StartCoroutine(ShowTime());
			}
			else
			{
				for (int i = 0; i < materialLight.Length; i++)
				{
					materialLight[i].SetFloat("_LightValue", 0);
				}
			}
		});

		if(!ModeInfo.GetSington().IsInCareerMode())
		{
			useUpdate = false;
		}


		if(ModeInfo.GetSington().IsInFreeMode())
		{
			UITween.SetTweenTarget("FreeInfo");

			// Passing false means the delay does not ignore Unity's time scale, so a zero time
			// scale holds back hiding the free-mode info.
			DOVirtual.DelayedCall(5, () =>
				{
					UITween.HideTween("FreeInfo");
				}, false);
		}


		if(!ModeInfo.GetSington().IsInMissionMode())
		{
			HideMask(2);
		}


	}

	public void HideMask(float delaytime)
	{
		// The mask is made fully opaque first, then fades linearly to alpha 0 over delaytime
		// seconds and is deactivated when the fade completes.
		blackmask.SetActive(true);
		blackmask.GetComponent<CanvasGroup>().alpha = 1;

		blackmask.GetComponent<CanvasGroup>().DOFade(0,delaytime) .SetEase(Ease.Linear).OnComplete(()=> {
			
			blackmask.SetActive(false);

		});
	}

	public void OpenPause()
	{
		pause.SetActive(true);
		UITween.ShowTween("Pause");
	}

	public void OnFreeTip()
	{
		UITween.SetTweenHide("FreeModeTip");
		TimeManager.scale = 1;
	}

	public void ClosePause()
	{
		FreashCtrl ();
		UITween.HideTween ("Pause");
		DOVirtual.DelayedCall(1, () => {
			pause.SetActive(false);
		});
	}
		


	public void OpenFail()
	{
		// This guard means repeated failure calls open the panel and play its tween only once.
		// Nothing in this class clears the flag again.
		if (isShowFail) {
			return;
		}
		fail.SetActive(true);
		UITween.ShowTween("Fail");
		isShowFail = true;
	}

	public void FreashCtrl()
	{
		CarControlUI[] carControlUIs = FindObjectsOfType<CarControlUI>();
		for (int i = 0; i < carControlUIs.Length; i++)
		{
			carControlUIs[i].ChangeCtrl(PlayerPrefs.GetInt("CtrlType",0));
		}
	}

	public void OpenWin()
	{
		ADManager.Instance.OpenAd("level_win");
		win.SetActive(true);


		// Both panels stay active and are switched by scale: when a rewarded ad is ready
		// winCompare shows, otherwise winAll shows.
		if(SDKManager.Instance().IsRewardAdReady())
		{
			winCompare.transform.localScale = Vector3.one;
			winAll.transform.localScale = Vector3.zero;
		}
		else
		{
			winCompare.transform.localScale = Vector3.zero;
			winAll.transform.localScale = Vector3.one;
		}

		UITween.ShowTween("win");
	}

	public void CliamBaseRewardClicked()
	{
		winCompare.transform.localScale = Vector3.zero;
		winAll.transform.localScale = Vector3.one;
	}

	public void ClaimAfterWatch()
	{
		winCompare.transform.localScale = Vector3.zero;
		winAll.transform.localScale = Vector3.one;
		watchAdInComplete.SetActive(false);
		// The ad bonus is added to the saved experience at once, while the on-screen total counts
		// up half a second later. With the default 350 and a baseExp of 150, the text runs from
		// 150 to 500 over 1.5 seconds.
		Main.Sington().GetUserData().exp += watchAdAddexp;
		{
			UITween.SetTweenShow("CompleteT");

			DOVirtual.DelayedCall(0.5f, ()=> 
				{
					StartCoroutine(DoAnim(totalExp,baseExp,baseExp+watchAdAddexp,1.5f));
				});
		}

	}

	/// <summary>
	/// Counts numberText from from to to over time seconds by linear interpolation; for example,
	/// 150 to 500 over 1.5 s shows 325 at 0.75 s. When TimeManager.scale is 0 it advances with
	/// unscaled time so the count still moves; otherwise it uses scaled delta time. The final write
	/// sets exactly to, because the loop exits with timer just past time.
	/// </summary>
	public IEnumerator DoAnim(Text numberText,int from,int to,float time = 2)
	{
		float timer = 0;

		while(timer <= time)
		{
			if(TimeManager.scale == 0)
			{
				timer += Time.unscaledDeltaTime;
			}
			else
			{
				timer += Time.deltaTime;
			}
			numberText.text = ((int)(from + timer / time * (to - from))).ToString();
			yield return null;
		}
		numberText.text = to.ToString();
	}

	public void OpenResult()
	{
		// Any open pause panel is hidden first so it does not stay under the result panel.
		if(pause.activeInHierarchy)
		{
			UITween.SetTweenHide("Pause");
		}

		result.SetActive(true);
		UITween.ShowTween("Result");
	}

	/// <summary>
	/// Formats seconds as mm:ss by truncation. For example, 125.7 gives 2 minutes and 5 seconds,
	/// shown as "02:05"; 6000 seconds or more gives three-digit minutes.
	/// </summary>
	public string GetTimeString (float mtime){
		int min=(int)(mtime/60f);
		int sec=(int)(mtime-min*60);
		return(min.ToString("00")+":"+sec.ToString("00"));
	}

	/// <summary>
	/// Writes the same values into three copies of the reward texts. The diamond count equals the
	/// star bonus, and total experience is timeB plus expEat, with the third copy also adding
	/// watchAdAddexp. For timeB 100 and expEat 50, the first two copies show 150 and the third
	/// shows 500 at the default bonus.
	/// </summary>
	public void SetWinInfo(int starB,int timeB,int expEat,string starsinfoB,string timeinfoB,string guideinfo)
	{
		starBonue.text = "" + starB;
		timeBonus.text = "" + (timeB);
		totalBonus.text = "" + expEat;
		starInfo.text = starsinfoB;
		timeInfo.text = timeinfoB;
		guideInfo.text = guideinfo;
		toatlDiamond.text = "" + starB;
		totalExp.text = "" + (timeB+expEat);

		starBonue1.text = "" + starB;
		timeBonus1.text = "" + (timeB);
		totalBonus1.text = "" + expEat;
		starInfo1.text = starsinfoB;
		timeInfo1.text = timeinfoB;
		guideInfo1.text = guideinfo;
		toatlDiamond1.text = "" + starB;
		totalExp1.text = "" + (timeB + expEat);

		starBonue2.text = "" + starB;
		timeBonus2.text = "" + (timeB);
		totalBonus2.text = "" + expEat;
		starInfo2.text = starsinfoB;
		timeInfo2.text = timeinfoB;
		guideInfo2.text = guideinfo;
		toatlDiamond2.text = "" + starB;
		totalExp2.text = "" + (timeB + expEat+watchAdAddexp);



		baseExp = timeB+expEat;
	}

	public void SetResultInfo(int guideNum,int guideInt,int guideTotl,int trailer = 0,int target = 0)
	{
		// Both counts get an x prefix and are separated by four spaces, so 3 and 5 give "x3
		// x5".
		freeBonue.text = "x" + guideNum+"    x" + guideInt;
		freeTotalInfo.text = ""+ guideTotl;

		// The trailer texts are optional. When traillerBonue is unassigned, trailer and target are
		// ignored.
		if(traillerBonue != null)
		{
			traillerBonue.text = "" + trailer;
			traillerTotalInfo.text = "" + target;
		}

	}
	
	
	void Update()
	{
		FreashTime();
	}
	
	public void ShowInfo(string info)
	{
		infoText.text = info;
		infoText_GameOver.text = info;
		UITween.ShowTween("ShowInfo");
	}
	
	public void FreashGoodData(string info)
	{
		goodText.text = info;
	}
	
	private void FreashTime()
	{
		if(!useUpdate)
			return;
		int min=(int)(gameRule.time/60f);
		int sec=(int)(gameRule.time-min*60);
		// The clock goes to one of two texts, chosen by whether the player is currently in the
		// car.
		if (!CarParkGameRule.single.isInCar) {
			gameTimeText.text = min.ToString ("00") + ":" + sec.ToString ("00");
		} else {
			gameTimeText2.text=min.ToString("00")+":"+sec.ToString("00");
		}
	}
	

	public void ShowExpReward(int reward)
	{
		expAnimaText.text = "+" + reward.ToString();
		expAnim.PlayAnim();
	}
	public void ShowDiamondReward(int reward,int guideNum)
	{
		diamondText.text = "+" + reward.ToString();
		guideText.text = "" + guideNum;
		diamondAnim.PlayAnim();


		// The diamonds are added to user data only after the reward animation's animTime, so the
		// balance changes when the animation ends.
		DOVirtual.DelayedCall(diamondAnim.animTime, () =>
			{
				Main.Sington().GetUserData().diamond += reward;
			});
	}



	public void ToggleHideUi(bool flag)
	{

		for (int i = 0; i < hideUI.Length; i++)
		{
			hideUI[i].SetActive(flag);
		}
	}



	/// <summary>
	/// In mission mode this loops forever, once per second. It copies TimeSystem's clock text and
	/// day/night sprite, and rewrites the material light values (0 for off, 0.7 for on) only when
	/// the light state differs from isCloseLight.
	/// </summary>
	IEnumerator ShowTime()
	{
		while (true)
		{
			timeShow.text = TimeSystem.GetSingle().GetTodayTime();

			if (TimeSystem.GetSingle().IsDay)
			{
				dayImage.sprite = daySprite;
				
			}
			else
			{
				dayImage.sprite = nightSprite;
			}

			if (TimeSystem.GetSingle().IsCloseLight)
			{
			}
			else
			{
				dayImage.sprite = nightSprite;
			}

			if (TimeSystem.GetSingle().IsCloseLight!= isCloseLight)
			{
				if(TimeSystem.GetSingle().IsCloseLight)
				{
					isCloseLight = true;
					for (int i = 0; i < materialLight.Length; i++)
					{
						materialLight[i].SetFloat("_LightValue", 0f);
					}
				}
				else
				{
					isCloseLight = false;
					for (int i = 0; i < materialLight.Length; i++)
					{
						materialLight[i].SetFloat("_LightValue", 0.7f);
					}
				}
			}

			yield return new WaitForSeconds(1);
		}
	}


	/// <summary>
	/// Cycles the extra time scale through 0, 1, 2, 4, 8, 16 and back to 0: doubling 16 gives 32,
	/// which exceeds 16 and resets to 0. The label is then refreshed.
	/// </summary>
	public void ChangeTimeAddtiionScale()
	{
		if(TimeSystem.GetSingle().additionScale == 0)
		{
			TimeSystem.GetSingle().additionScale = 1;
		}
		else
		{
			TimeSystem.GetSingle().additionScale = TimeSystem.GetSingle().additionScale*2;
		}

		if(TimeSystem.GetSingle().additionScale > 16)
		{
			TimeSystem.GetSingle().additionScale = 0;
		}

		FreshNowTimeScale();
	}


	public void FreshNowTimeScale()
	{
		// The label is optional; without it, only the TimeSystem value changes.
		if(timeAdditionScaleValue != null)
			timeAdditionScaleValue.text = "x " + TimeSystem.GetSingle().additionScale;
	}
}
