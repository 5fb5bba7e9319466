using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Choosemap : MonoBehaviour {
    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Map layout values are set in the Inspector; this class runs no logic.
    /// </summary>
    public Vector2 centeroffset;
    public RectTransform map; //中心点
    public Transform rangePoint;//边界点
    public RectTransform center;
    public float topY = 178.2f;
    public float startScale = 0.2f;
}
