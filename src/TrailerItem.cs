using UnityEngine;

/// <summary>
/// One trailer type: its look is set by switching child objects or by swapping the body texture,
/// and it carries a fuel cost.
/// </summary>
public class TrailerItem : MonoBehaviour {

	/// <summary>
	/// The trailer identifier.
	/// </summary>
	public int trailerId;

	/// <summary>
	/// The textures array
	/// </summary>
	public Texture[] textures;

	/// <summary>
	/// The trail body.
	/// </summary>
	public Material trailBody;

	/// <summary>
	/// The group array
	/// </summary>
	public GameObject[] group;

	/// <summary>
	/// Oil cost per distance.
	/// </summary>
	public float oilCost = 1;

	/// <summary>
	/// Sets the mat erail.
	/// </summary>
	/// <param name="name">贴图的名字.</param>
	public void SetMaterail(string name)
	{
		if (textures.Length == 0 && group.Length == 0) {
			return;
		}

		// When groups exist, name has to be a 1-based index, e.g. "2" turns on group[1]; otherwise
		// name is matched against texture names.
		if (trailBody == null || group.Length > 0) {
			for (int i = 0; i < group.Length; i++) {
				group [i].SetActive (false);
			}

			group [int.Parse (name) - 1].SetActive (true);
		} else {
			for (int i = 0; i < textures.Length; i++) {
				if (name == textures [i].name) {
					trailBody.SetTexture ("_MainTex", textures [i]);
					break;
				}
			}
		}
	}
}
