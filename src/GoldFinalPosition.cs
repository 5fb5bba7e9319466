/*
 * Empty marker component that GetRewardAnim finds by type as the flight target for gold rewards.
 */
using UnityEngine;

public class GoldFinalPosition : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
