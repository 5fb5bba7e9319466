using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using DarkTonic.MasterAudio;

/// <summary>
/// Base for animated counters. Subclasses override DoUpdate to poll a value and pass it to
/// FreashCoins.
/// </summary>
public class NumberShowWithAnim : MonoBehaviour {

	void Start () {
	
	}
		
	public Text text;
	bool firstEnter=true;
	bool FreshFlag=true;
	IEnumerator updateRoutine;
	public virtual void OnEnable()
	{
		StartUpdate();
	}
	public virtual void OnDisable()
	{
		StopUpdate();
		// A count-up cut off by the disable never calls back, so it is finished here.
		if (!FreshFlag) {
			text.text=money.ToString();
			FreshFlag=true;
		}
	}

	int money=232;
	public void StartUpdate()
	{
		updateRoutine=DoUpdate();
		StartCoroutine(updateRoutine);
	}
	
	public void StopUpdate()
	{
		if (updateRoutine!=null)
		{
			StopCoroutine(updateRoutine);
			updateRoutine=null;
		}
	}
	
	public virtual IEnumerator DoUpdate()
	{
		yield return null;
	}
	public void FreashCoins( int targetNumber)
	{
		if (!FreshFlag)
			return;
		// The first value is written straight to the text, with no count-up.
		if (firstEnter) {	
			text.text=targetNumber.ToString();
			money=targetNumber;
			firstEnter=false;
		} 
		// While a count-up runs, FreshFlag is false and new values are ignored. The next poll
		// after it ends, or after a disable, picks up any change.
		if (targetNumber!=money) {
			FreshFlag=false;
			money=targetNumber;
			// Reads the start value back from the label, so text must hold a plain integer.
			int oldCount=int.Parse(text.text.ToString());
			StartCoroutine(DoAnim(text,oldCount ,targetNumber,1,()=>
			                      {
				FreshFlag=true;

			                      }));
		        MasterAudio.PlaySound("GetReward");
			}

		
	}
	
	public IEnumerator DoAnim(Text numberText, int from, int to, float time=2,Action callback=null)
	{
		float timermax=time;
		float timer=0f;
		while (timer<=timermax) {
			// Time is counted unscaled when TimeManager.scale is 0, so the count still advances
			// during a pause.
			if (TimeManager.scale==0) 
			{
				timer+= Time.unscaledDeltaTime;
			}
			else 	
			{
				timer+=	Time.deltaTime;
			}
			// Linear interpolation: from 100 to 200 over 1 s shows 125 at 0.25 s.
			numberText.text=((int)(from +(timer/timermax)*(to-from))).ToString();
			yield return null;
		}
		// The exact target is written at the end, since the last frame overshoots or truncates.
		numberText.text=to.ToString();
		if (callback!=null) {
			callback();
		}
	}
	
	public static class CoroutineUtil
	{
		/// <summary>
		/// Waits in real time, ignoring timeScale.
		/// </summary>
		public static IEnumerator WaitForRealSeconds(float time)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + time)
			{
				yield return null;
			}
		}
	}
	

}
