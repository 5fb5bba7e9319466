using System.Collections.Generic;

/// <summary>
/// The scene names offered by the scene dropdowns, kept as an asset.
/// </summary>
public class SceneLoadingList : UnityEngine.Object
{
	public List<string> sceneList = new List<string>();
}
