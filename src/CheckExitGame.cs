/*
 * Watches for the Escape key each frame. Where the platform supports its own exit flow, it hands
 * exit over to that flow; otherwise it logs an ad event, optionally shows an interstitial and
 * spawns one exit dialog from the prefab.
 */
using UnityEngine;

public class CheckExitGame : MonoBehaviour {
	public GameObject exitGamePrefab;
	GameObject exitGameInstance;
	bool isExit;

	public bool showAdaBeforeDialog = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (exitGamePrefab == null)
		{
			Debug.LogError(this.gameObject.name + " --> Null ExitGame Prefab", this.gameObject);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            if (AndroidManager.IsSupportExit())
            {
                AndroidManager.OpenExitGame();
            }
            else
            {
                if (Application.loadedLevelName.Contains("Loading"))
                    return;
                // Only one dialog exists at a time; once the spawned instance is destroyed,
                // Unity's null comparison lets the next Escape press create another.
                if (exitGameInstance == null)
                {
                    ADManager.Instance.OpenAd("exit_game");
                    if (showAdaBeforeDialog)
                    {
                        SDKManager.Instance().ShowInterstitialAds();
                    }
                    exitGameInstance = Instantiate(exitGamePrefab) as GameObject;
                    exitGameInstance.name = "ExitGame";
                }
            }
		}
	}
}
