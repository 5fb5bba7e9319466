/*
 * Base component whose empty virtual callbacks subclasses override to react to SDK events.
 */
using UnityEngine;

public class SDKComponent : MonoBehaviour {

	virtual public void FreashData(){}

	virtual public void TwPostSucceeded(){}

	virtual public void FBPostSucceeded(){}

	virtual public void BuySucceeded(){}

	virtual public void OnRewardAdCompleted(){}
	
}
