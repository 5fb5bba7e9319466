/*
 * Loads scenes either directly or asynchronously, and while an asynchronous load is pending shows
 * its progress as a fill image and a percentage. Async mode is chosen by whether a progress root
 * is assigned. Async loads start with activation held back, and a DOTween delayed call releases
 * them one second later. Drop-down items fill from a scene list and trigger LoadScene when their
 * value changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SceneLoading : MonoBehaviour {
    [SerializeField]
    public Transform loadingProcessInfoRoot;
    [SerializeField]
    public Text loadingPercentText;
    [SerializeField]
    public Image loadingSprite;

    AsyncOperation loadingAsync;

    /// <summary>
    /// This is true when a progress display exists, so a reload or scene change goes async only if
    /// progress can be shown.
    /// </summary>
    bool asyncFlag { get { return loadingProcessInfoRoot != null; } }

    public SceneLoadingList sceneListPrefa;

    public List<DropDownItem> changeButton = new List<DropDownItem>();

    private void Start()
    {
        // Each drop-down gets the scene list and the current scene name, and its value-change
        // event is subscribed to LoadScene; with no list assigned, none are wired.
        if (sceneListPrefa != null)
        {
            for (int i = 0; i < changeButton.Count; i++)
            {
                changeButton[i].Init(sceneListPrefa.sceneList, Application.loadedLevelName);
                changeButton[i].ValueChangeEvent.AddListener(LoadScene);
            }
        }
        if (loadingSprite != null)
        {
            loadingSprite.fillAmount = 0;
        }
    }

    void Update()
    {
        if (loadingProcessInfoRoot != null)
        {
            // With no pending async load, progress is reset and the display hidden. A synchronous
            // load sets loadingAsync to null, which leads to this branch.
            if (loadingAsync == null)
            {
                SetFillAmount(loadingSprite, 0);
                FillInfo(loadingPercentText, string.Empty);
                SetActive(loadingProcessInfoRoot,false);
            }
            else
            {
                SetFillAmount(loadingSprite, loadingAsync.progress);
                // With activation held back, Unity's reported progress stops at 0.9, so the text
                // reads at most "90.00%" until the delayed call activates the scene; progress
                // 0.456 would show "45.60%".
                FillInfo(loadingPercentText, (loadingAsync.progress * 100).ToString("f2") + "%");
                SetActive(loadingProcessInfoRoot,true);
            }
        }
    }

    static void FillInfo(Text text, string info)
    {
        if (text != null)
        {
            text.text = info;
        }
    }

    void SetFillAmount(Image image, float value)
    {
        if (image != null)
        {
            image.fillAmount = value;
        }
    }

    public void Reload()
    {
        ApplicationLoadLevel(Application.loadedLevelName, asyncFlag);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// 直接加载指定名称的场景。
    /// </summary>
    /// <param name="evt"></param>
    public void LoadScene(DropDownItem evt)
    {
        LoadScene(evt.Value);
    }


    /// <summary>
    /// 直接加载指定名称的场景。
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadScene(string sceneName = "")
    {
        if (string.IsNullOrEmpty(sceneName))
        {
            // A null or empty name falls back to build index 0.
            ApplicationLoadLevel(0, asyncFlag);
        }
        else
        {
            ApplicationLoadLevel(sceneName, asyncFlag);
        }
    }

    /// <summary>
    /// 直接加载指定索引的场景。
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isAsync"></param>
    public void ApplicationLoadLevel(int index, bool isAsync)
    {
        Debug.LogError("ApplicationLoadLevel -> index" + index + " -> isAsync" + isAsync + " Time " +  Time.realtimeSinceStartup);
        if (isAsync)
        {
            loadingAsync = Application.LoadLevelAsync(index);
            // Holding activation back keeps the current scene, and this progress display, alive
            // until the one-second delayed call flips the flag.
            loadingAsync.allowSceneActivation = false;
            DOVirtual.DelayedCall(1, () => { loadingAsync.allowSceneActivation = true; });
        }
        else
        {
            loadingAsync = null;
            Application.LoadLevel(index);
        }
    }

    /// <summary>
    /// 直接加载指定名称的场景。
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isAsync"></param>
    public void ApplicationLoadLevel(string name, bool isAsync)
    {
        Debug.LogError("ApplicationLoadLevel -> name" + name + " -> isAsync" + isAsync + " Time " +  Time.realtimeSinceStartup);
        if (isAsync)
        {
            loadingAsync = Application.LoadLevelAsync(name);
            loadingAsync.allowSceneActivation = false;
            DOVirtual.DelayedCall(1, () => { loadingAsync.allowSceneActivation = true; });
        }
        else
        {
            loadingAsync = null;
            Application.LoadLevel(name);
        }
    }

    public void SetActive<T>(T item, bool flag) where T : Component
    {
        if (item != null && item.gameObject.activeSelf != flag)
        {
            item.gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// SetActive is called only when the state differs, so Update can call it every frame.
    /// </summary>
    public void SetActive(GameObject item, bool flag)
    {
        if (item != null && item.activeSelf != flag)
        {
            item.SetActive(flag);
        }
    }

}
