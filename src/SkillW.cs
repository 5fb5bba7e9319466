using UnityEngine;
using milaTor.Widget;

/// <summary>
/// Widget shell for the skill screen, with no behaviour of its own.
/// </summary>
public class SkillW : Widget {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
