using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One required-skill row of a mission entry: the skill, the level the mission needs, and a mark
/// when the skill is locked or below that level.
/// </summary>
public class MissionSkillInfo : MonoBehaviour
{
	public GDESkillData skillItemData;
	public int requireLevel;

	public Image skillIcon;
	public Text skillName;
	public Text levelText;
	public GameObject lackImage;

	/// <summary>
	/// Fills the row; the lack test is the one MissionItem.IsCanAccept applies to each skill.
	/// </summary>
	public void IntiSkill()
	{
		skillIcon.sprite = Resources.Load<Sprite>(skillItemData.Iconpath);
		skillName.text = skillItemData.SkillName;
		levelText.text = "Lv." + requireLevel;
		lackImage.SetActive(!skillItemData.IsUnlocked || requireLevel > skillItemData.NowSkillLevel);
	}
}
