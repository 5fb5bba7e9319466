/*
 * Starts a dance at a random point in the clip. On request it walks the character along a chain of
 * points, turning toward each one and climbing on the last stretch, then deactivates the object
 * after the final point.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {
	public string[] danceArray;
	public Transform[] walkPoints;
	public int nowPoint;
	public bool walkToTarget;

	// Use this for initialization
	void Start () {
		PlayDance();
	}

	

	void PlayDance()
	{
		GetComponent<Animator>().Play("dance",-1,Random.Range(0.0f,0.9f));
	}

	public void WalkToTarget(Transform[] points)
	{
		walkPoints = points;
		walkToTarget=true;
		GetComponent<Animator>().CrossFade("IdleWalk",0.1f);
		// If the character is on the positive local x side of the last point, the walk starts at
		// the second-to-last point. Otherwise the character is placed at the first point's x and z
		// and dropped onto whatever a downward raycast hits.
		if(walkPoints[walkPoints.Length-1].InverseTransformPoint(transform.position).x>0)
		{
			nowPoint=walkPoints.Length-2;
		}
		else
		{
			transform.position = new Vector3(walkPoints[0].position.x,transform.position.y,walkPoints[0].position.z);
			RaycastHit hit;
			if(Physics.Raycast(transform.position,-transform.up,out hit))
			{
				transform.position=hit.point;
			}
		}
		
	}

	void SetSpeed()
	{
		GetComponent<Animator>().speed=1;
	}

	void Update()
	{
		if(walkToTarget)
		{
			Quaternion last = transform.rotation;
			transform.forward=walkPoints[nowPoint].position - transform.position;
			Vector3 Qlast = new Vector3(0,transform.eulerAngles.y,0);
			transform.rotation=last;
			// The yaw toward the target is found by briefly facing it. The old rotation is then
			// restored and turned toward that yaw by at most 300 degrees per second, which keeps
			// the body upright.
			transform.rotation=Quaternion.RotateTowards(transform.rotation,Quaternion.Euler(Qlast),300*Time.deltaTime);      
			
			transform.Translate(0,0,1*Time.deltaTime);
			if(nowPoint == walkPoints.Length-1)
			{
				transform.Translate(0,0.5f*Time.deltaTime,0);
			}
			// Within 0.3 units horizontally the next point is taken. With 4 points, moving on to
			// index 3 switches to UphillWalk and adds the climb, and passing index 3 ends the
			// walk.
			if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(walkPoints[nowPoint].position.x,walkPoints[nowPoint].position.z))<0.3f)
			{
				nowPoint++;
				if(nowPoint==walkPoints.Length-1)
				{
					GetComponent<Animator>().CrossFade("UphillWalk",0.5f);
				}
				if(nowPoint==walkPoints.Length)
				{
					walkToTarget=false;
					gameObject.SetActive(false);
				}
			}
		}
	}
}
