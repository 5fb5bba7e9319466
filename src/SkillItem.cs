/*
 * Shows one skill tile. `IntiSkillItem` loads the icon sprite from Resources by path and shows one
 * marker for each level reached. It also shows either the lock image (while locked) or the level
 * row (once unlocked). A click passes this tile to `SkillInfo.SetChoosed`, which clears every
 * tile's frame and then sets this one.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class SkillItem : MonoBehaviour {

	//技能图标
	public Image skillIcon;
	//选择框
	public Image selectImage;
	//锁住
	public Image skillLocked;
	//技能数据库链接
	public GDESkillData skillItemData;
	//技能信息链接
	public SkillInfo infoParent;

	public GameObject[] skillLevels;

	public GameObject levelRoot;

	//技能名字
	public Text skillName;


	/// <summary>
	/// 初始化item.
	/// </summary>
	public void IntiSkillItem()
	{
		//设置项目icon
		skillIcon.sprite = Resources.Load<Sprite> (skillItemData.Iconpath);

		//控制升级icon是否隐藏
		for (int i = 0; i < skillLevels.Length; i++) {
			// At level 2 with five markers, markers 0 and 1 are shown and markers 2 to 4 are
			// hidden.
			if (i >= skillItemData.NowSkillLevel) {
				skillLevels [i].gameObject.SetActive (false);
			} else {
				skillLevels [i].gameObject.SetActive (true);
			}
		}

		skillLocked.gameObject.SetActive (!skillItemData.IsUnlocked);
		levelRoot.SetActive (skillItemData.IsUnlocked);

		skillName.text = skillItemData.SkillName;
	}
	//项选中
	public void SetChoosed()
	{
		selectImage.gameObject.SetActive (true);
	}
	//项没选中
	public void SetUnChoosed()
	{
		selectImage.gameObject.SetActive (false);
	}
	//实例的button按钮
	public void ItemButtonClicked()
	{
		infoParent.SetChoosed (this);
	}
}
