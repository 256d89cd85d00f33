/*
 * Sets colided on any trigger entry; ParkingChecker reads it and resets it.
 */
using UnityEngine;

public class TrailerColisionDetection : ALRORIOSingleton<TrailerColisionDetection>
{
    public bool colided;


	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider collision)
	{
        colided = true;
	}

}
