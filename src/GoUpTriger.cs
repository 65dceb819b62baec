/*
 * Lets the player get in or out of a car with the V and C keys. Each key starts a one-second fade,
 * and FadeEffect then calls DoRide or DoUnRide by name. Those methods turn the car's
 * VehicleController on or off and post RideCar or UnRideCar. The notification carries this
 * component in a Hashtable under "RideCar". Separately, a trigger counter tracks whether any
 * collider is inside.
 */
using UnityEngine;
using System.Collections;

public class GoUpTriger : MonoBehaviour {

	public GameObject car;

	public bool havePeople;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if(Input.GetKeyDown(KeyCode.V))
		{
			FadeEffect.DoFade(1.0f, this.gameObject, "DoRide");

			MasterAudio.PlaySound("Ride");

		}



		if(Input.GetKeyDown(KeyCode.C))
		{
			FadeEffect.DoFade(1.0f, this.gameObject, "DoUnRide");
			MasterAudio.PlaySound("Ride");
		}



	}


	void DoUnRide()
	{
		Hashtable data = new Hashtable();
		data.Add("RideCar",this);

		car.GetComponent<VehicleController>().isCanUse = false;

		NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar",data);
	}

	void DoRide()
	{
		car.GetComponent<VehicleController>().isCanUse = true;


		Hashtable data = new Hashtable();
		data.Add("RideCar",this);
		
		NotificationCenter.DefaultCenter.PostNotification(this, "RideCar",data);
	}


	int peopleCount;

	void OnTriggerEnter(Collider other) 
	{
		peopleCount++;
		havePeople = true;

	}

	void OnTriggerExit(Collider other) 
	{
		// Decrements before comparing. For example, two entries and one exit leave a count of 1,
		// so havePeople stays true.
		havePeople = --peopleCount > 0;
	}
}
