/*
 * Drives a crowd character that dances until WalkToTarget sends it along a list of points.
 * WalkToTarget either resumes at the second-to-last point or teleports to the first point and
 * snaps down to the ground. Update then turns and walks toward nowPoint, climbs on the last leg,
 * and deactivates the object once it is past the final point.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {

	public string[] danceArray;

	public Transform[] walkPoints;


	public int nowPoint;

	public bool walkToTarget;
	// Use this for initialization
	void Start () {


		PlayDance ();
	}


	void PlayDance()
	{
		// Layer -1 with a random normalized start between 0 and 0.9 keeps neighbouring dancers out
		// of step.
		GetComponent<Animator> ().Play ("dance", -1, Random.Range(0.0f, 0.9f));
	}

	public void WalkToTarget(Transform[] points)
	{
		walkPoints = points;  
 
		walkToTarget = true;


		GetComponent<Animator> ().CrossFade ("IdleWalk", 0.1f);


		RaycastHit hit;
		// A positive x in the last point's local frame sends the character straight to the
		// second-to-last point. Otherwise it is moved to the first point and nowPoint keeps its
		// current value.
		Vector3 localPosition = walkPoints [walkPoints.Length - 1].InverseTransformPoint (transform.position);
		if (localPosition.x > 0) {

			nowPoint = walkPoints.Length - 2;

		} else {
			//TO START POINT 

			transform.position = new Vector3(walkPoints[0].position.x,transform.position.y,walkPoints[0].position.z);

			if (Physics.Raycast (transform.position, -transform.up, out hit)) {
				transform.position = hit.point;
			}


		}

	}


	void SetSpeed()
	{
		GetComponent<Animator> ().speed = 1.0f ;
	}
	
	// Update is called once per frame
	void Update () {


		if(walkToTarget)
		{

			// Points forward at the target only to read the target's yaw, then restores the old
			// rotation. The actual turn is limited to 300 degrees per second around the vertical
			// axis.
			Quaternion oldRotation =  transform.rotation;

			transform.forward = walkPoints[nowPoint].position - transform.position;

			Vector3 targetRotation = new Vector3(0,transform.eulerAngles.y,0);

			transform.rotation = oldRotation;

			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(targetRotation), 300 * Time.deltaTime);


			// Moves forward at 1 unit per second. On the last leg it also rises 0.5 units per
			// second.
			transform.Translate(0, 0 , 1 * Time.deltaTime);

			if(nowPoint == walkPoints.Length -1)
			{
				transform.Translate(0, 0.5f * Time.deltaTime , 0);

			}


			Vector3 nowPosition = transform.position ;


			// Measures distance on the xz plane only, so height does not matter; within 0.3 units
			// counts as arrived.
			if(Vector2.Distance(new Vector2(nowPosition.x,transform.position.z),new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.3f)
			{
				nowPoint = nowPoint + 1;

				if(nowPoint == walkPoints.Length - 1)
				{
					GetComponent<Animator> ().CrossFade ("UphillWalk", 0.5f);
				}

				// Once nowPoint runs past the last index, walking stops and the object is
				// deactivated. Otherwise the next Update would index past the end of walkPoints.
				if(nowPoint == walkPoints.Length)
				{
					walkToTarget = false;
					gameObject.SetActive(false);

				}


			}
		}

		
	}
}
