/*
 * Shows one mission as a UI row built from its data record. IntiItem fills the texts and logo and
 * rebuilds one row per required skill from a template. It then either toggles the "NoSkill" tween
 * in display mode or records whether the mission can be accepted. In list mode a click hands the
 * selection over through MissionUIManager, and SetBgSprite(true) notifies MissionManager and
 * enables either the accept button or the watch-ad group. In display mode a coroutine refreshes
 * the remaining time once a second.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 任务选择后
/// </summary>
public class MissionItem : MonoBehaviour
{
    public GDEMissionItemData itemData;
    public bool autoInti;
    public Sprite selectedBg;
    public Sprite unselectedBg;

    public Image pointLogo;
    public Text missionName;
    public Text pointName;
    public Text rewardPrice;
    public Text timeLimit;
    public Text timeRemain;

    public GameObject needskillText;
    public GameObject skillPrefab;
    public Image selectImage;
    public GameObject cantAcceptImage;
    public GameObject[] timeHide;

    public bool isAccept;
    public bool isShowItem;//是否显示当前任务

    List<GameObject> skillItems = new List<GameObject>();
    void Start()
    {
        if(!isShowItem)
            gameObject.GetComponent<Button>().onClick.AddListener(MissionItemClicked);

        // Invoke calls by method name after 0.1 s, so renaming IntiItem silently stops the
        // automatic setup.
        if (autoInti)
            Invoke("IntiItem", 0.1f);
    }

    public void IntiItem()
    {
        // Destroys rows from an earlier call so repeated setup doesn't stack duplicates.
        if(skillItems.Count!=0)
        {
            for (int i = 0; i < skillItems.Count; i++)
            {
                UnityEngine.Object.Destroy(skillItems[i]);
            }
            skillItems.Clear();
        }

        GDEMissionPointData point = itemData.StartPoint.TryGetCustom<GDEMissionPointData>();

        pointLogo.sprite = Resources.Load<Sprite>(point.LogoPath);

        missionName.text = itemData.MissionName;
        pointName.text = point.FactoryName;
        rewardPrice.text = "" + itemData.Reward;
        timeLimit.text = "" + itemData.LimitTime + "h";

        var skills = itemData.RequireSkill;
        var limitLevel = itemData.LimitSkill;
        // RequireSkill and LimitSkill are parallel lists; LimitSkill needs an entry for each
        // required skill.
        for (int j = 0; j < skills.Count; j++)
        {
            GameObject obj =  UnityEngine.Object.Instantiate(skillPrefab);
            // SetParent keeps world scale by default, so the local scale is reset to one after
            // reparenting.
            obj.transform.SetParent(skillPrefab.transform.parent);
            MissionSkillInfo ms = obj.GetComponent<MissionSkillInfo>();
            ms.skillItemData = skills[j];
            obj.name = skills[j].Key;
            ms.requireLevel = limitLevel[j];
            obj.transform.localScale = Vector3.one;
            ms.IntiSkill();
            obj.SetActive(true);
            skillItems.Add(obj);
        }
        
        // The template is hidden after cloning so only the clones are visible.
        skillPrefab.SetActive(false);

        // With false this only resets the highlight; MissionManager is notified only on selection.
        SetBgSprite(false);

        if (isShowItem)
        {
            if (skills.Count == 0) {
                UITween.SetTweenTarget("NoSkill");
                needskillText.SetActive(false);
            }
            else {
                UITween.SetTweenShow("NoSkill");
                needskillText.SetActive(true);
            }
        }
        else
        {
            isAccept = IsCanAccept;
            cantAcceptImage.SetActive(!isAccept);
        }

        // A limit of zero or less means no time limit, so the time elements are hidden.
        if (itemData.LimitTime <= 0) {
            for (int i = 0; i < timeHide.Length; i++)
            {
                timeHide[i].SetActive(false);
            }
        }
    }
    #region 显示当前任务的计时器
    Coroutine timeRemainRoutine;
    void OnEnable()
    {
        // OnDisable stops this same handle, so both depend on isShowItem having the same value at
        // enable and disable.
        if(isShowItem)
            timeRemainRoutine = StartCoroutine(ShowTimeRemain());
    }

    void OnDisable()
    {
        if(isShowItem)
            StopCoroutine(timeRemainRoutine);
    }

    IEnumerator ShowTimeRemain()
    {
        while (true)
        {
            timeRemain.text = "" + TimeSystem.GetSingle().GetLimitTime();
            yield return new WaitForSeconds(1);
        }
    }
    #endregion

    public void SetBgSprite(bool isselected)
    {
        if (selectedBg != null && unselectedBg != null) {
            gameObject.GetComponent<Image>().sprite = isselected ? selectedBg : unselectedBg;
            selectImage.gameObject.SetActive(isselected ? true : false);
        }

        if (isselected) {
            MissionManager.single.MissionSelected();

            if (isAccept)
            {
                MissionUIManager.single.ToggleButtonCanClicked(MissionUIManager.single.acceptButton, true);
                MissionUIManager.single.ToggleGameobject(MissionUIManager.single.watchAdGroup, false);
            }
            else
            {
                MissionUIManager.single.ToggleButtonCanClicked(MissionUIManager.single.acceptButton, false);
                MissionUIManager.single.ToggleGameobject(MissionUIManager.single.watchAdGroup, true);
            }
        }
    }

    public void MissionItemClicked()
    {
        if (!isShowItem)//如果是显示 就不设置选择
        {
            // Requires a previously selected item to exist; it is unhighlighted before this one
            // takes its place.
            MissionUIManager.single.missionItemSelected.SetBgSprite(false);
            MissionUIManager.single.missionItemSelected = gameObject.GetComponent<MissionItem>();
            SetBgSprite(true);
        }
        MissionUIManager.single.SetMapPosition();
    }

    void Update()
    {

    }

    
    
    /// <summary>
    /// True when no skills are required, or when each required skill is unlocked and at least its
    /// listed level. Example: limits [2, 3] against current levels [2, 2] fail on the second skill.
    /// </summary>
    public bool IsCanAccept
    {
        get
        {
            var skills = itemData.RequireSkill;
            var limitLevel = itemData.LimitSkill;
            bool result = false;
            if (skills.Count > 0)
            {
                for (int i = 0; i < skills.Count; i++)
                {
                    if (!skills[i].IsUnlocked || limitLevel[i] > skills[i].NowSkillLevel)
                    {
                        result = false;
                        break;
                    }
                    else
                        result = true;
                }
            }
            else
                result = true;
            return result;
        }
    }
}
