/*
 * Decides each frame whether the current vehicle has parked, and drives the pickup, trailer and
 * delivery props. Pickup and Trailer levels must first reach TargetPickupSpot, after which
 * pickedUp moves the check to TargetSpot; Normal levels check TargetSpot directly. CheckSpot tests
 * distance, heading and speed. FadeItem shows or hides props through a FadeScript or plain
 * activation, and ResetChecker restores the props, hinge and flags for a new attempt.
 */
using UnityEngine;

public class ParkingChecker : ALRORIOSingleton<ParkingChecker>
{
	public enum TypeOfParking
	{
		Trailer,
		Pickup,
		Normal
	}
	[Tooltip("Turn this on if you want to see the players angle and distance from the parking spot")]
	public bool debug;
    [Tooltip("This is the type of parking required, set from the level's ParkingType as each level loads")]
    public TypeOfParking CurrentParkingRequired;
    [Tooltip("Only for trailer type required")]
    public GameObject trailerHingeJoint;
    [Tooltip("Only for trailer type required")]
    public GameObject trailerHingeLimiter;
    [Tooltip("Only for pickup type required, deactivates item when picked up")]
    public GameObject pickupItem;
    [Tooltip("Only for pickup type required, shows item on car when picked up")]
    public GameObject pickupPlayerItem;
    [Tooltip("Only for pickup type required, activates delivered item uppon delivery")]
    public GameObject deliverItem;
    float _angle;
    [Tooltip("This is the angle we are aiming for, if we are within this range then we are parked aslong as we are within distance also")]
    public float _angleThreshold;
    [Tooltip("This is the distance we want to achieve before we can park")]
    public float _distThreshold;
    [Tooltip("This is your current distance from the TargetSpot[S]")]
    [SerializeField]
    float _distance;
    bool pickedUp;
    [Tooltip("For pickup and Trailer, if true pickup spot will fade out and dissapear on pickup")]
	public bool fadeOutOnPickup = true;
    [Tooltip("Only for pickup type required, if selected will cross fade on pickup")]
	public bool crossFadeOnPickup = true;

	protected override void Awake ()
	{
		base.Awake ();
		// This runs after inspector values load, so 2.5 units and 15 degrees replace whatever was
		// set there.
		_distThreshold = 2.5f;
        _angleThreshold = 15;
	}
	

	public void ResetChecker()
	{
		pickedUp = false;
		if (CurrentParkingRequired == TypeOfParking.Pickup)
		{
			// The item is found again by the old object's name among the current vehicle's
			// children; a null field or a missing child throws.
			pickupPlayerItem = ReferenceManager.I.player.gameObject.transform.FindChild(pickupPlayerItem.name).gameObject;
			FadeItem(pickupItem, false, true, crossFadeOnPickup);
			FadeItem(pickupPlayerItem, true, true, crossFadeOnPickup);
            FadeItem(deliverItem, true, true, crossFadeOnPickup);

			if (fadeOutOnPickup)
			{FadeItem(TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, false, true, fadeOutOnPickup);}
		}
		else if (CurrentParkingRequired == TypeOfParking.Trailer)
		{
			// Detaching the hinge and clearing colided mean the next attempt needs a fresh trailer
			// contact.
			trailerHingeJoint.hingeJoint.connectedBody = null;
			trailerHingeLimiter.SetActive(true);
            TrailerColisionDetection.I.colided = false;
		}
	}
    void Update()
    {
        if (ReferenceManager.I.carControl.enabled)
        {
            CheckParking();
        }
    }

    void CheckParking()
    {
		// Nothing counts while the current vehicle's fire object is active.
		if (ReferenceManager.I.playerHealth.fire.activeSelf)
		{
			return;
		}
		if (CurrentParkingRequired == TypeOfParking.Pickup || CurrentParkingRequired == TypeOfParking.Trailer)
		{
		// Until pickedUp is set, the method returns every frame, so TargetSpot cannot be reached
		// first.
		if (!pickedUp)
		{
			if (CheckSpot(TargetPickupSpot.I.transform))
			{
				if (CurrentParkingRequired == TypeOfParking.Trailer)
				{
					// The trailer must also have triggered its detector; only then does the hinge
					// attach to the vehicle's rigidbody.
					if (TrailerColisionDetection.I.colided)
					{
						trailerHingeJoint.hingeJoint.connectedBody = ReferenceManager.I.player.rigidbody;
						trailerHingeLimiter.SetActive(false);
					}
					else
					{
						return;
					}
				}
				else
				{
					FadeItem(pickupItem, true, false, crossFadeOnPickup);
					FadeItem(pickupPlayerItem, false, false, crossFadeOnPickup);
				}
				if(fadeOutOnPickup)
				{FadeItem(TargetPickupSpot.I.gameObject.transform.Find("Image").gameObject, true, false, fadeOutOnPickup);}
				// pickedUp makes this block run once per attempt, until ResetChecker clears it.
				StartCoroutine(GameManager.I.OnPickup());
				pickedUp = true;
			}
			return;
		}
		}
        if (CheckSpot(TargetSpot.I.transform))
        {
			// In Practise, parking only shows a message instead of finishing the level.
			if (P_Difficulty.I.SelectedDifficulty != P_Difficulty.Difficulty.Practise)
			{
				if(CurrentParkingRequired == TypeOfParking.Pickup)
				{
					FadeItem(deliverItem, false, false, crossFadeOnPickup);
					FadeItem(pickupPlayerItem, true, false, crossFadeOnPickup);
				}
				GameManager.I.OnPark();
			}
			else
			{
				MinuteCounter.I.timerLabel.text = "You parked now try the real thing";
			}
        }
    }

	void FadeItem(GameObject go, bool fadeOut, bool instant, bool alphaFade)
	{
		if (go == null)
		{
			return;
		}
		// With alphaFade on, a FadeScript is added when missing; otherwise an existing one is
		// still used.
		if (alphaFade)
		{NGUITools.AddMissingComponent<FadeScript>(go);}
		FadeScript script = go.GetComponent<FadeScript>();
		if (script != null) // If fade script is present
		{
			// Inactive objects run no coroutines or updates, so the object is activated before
			// fading.
			if (!go.activeSelf)
			{go.SetActive(true);}
			if (instant)
			{
				script.FadeInstant(fadeOut);
			}
			else if (fadeOut)
			{
				script.FadeOut();
			}
			else
			{
				script.FadeIn();
			}
		}
		else if(fadeOut)
		{
			go.SetActive(false);
		}
		else
		{
			go.SetActive(true);
		}
	}

    bool CheckSpot(Transform t)
    {
        _angle = Vector3.Angle(t.forward, ReferenceManager.I.player.transform.forward);
        _distance = Vector3.Distance(ReferenceManager.I.player.transform.position, t.position);
        
        if (_distance < _distThreshold)
        {
            // Both nose-in and reversed parking pass. With the 15-degree threshold, 8 passes, 170
            // passes because |170 - 180| = 10, and 90 fails both tests.
            if (_angle < _angleThreshold || Mathf.Abs(_angle - 180) < _angleThreshold)
            {
                // Speed must be below 1 unit per second, so driving through the spot does not
                // count.
                if (ReferenceManager.I.player.rigidbody.velocity.magnitude < 1)
                {
                    return true;
                }
            }
        }

        // This is only logged on failure, since a pass returns above.
        if (debug)
        {
            Debug.Log("Angle Is || " + _angle + " AngleThreshold Is || " + _angleThreshold + " Distance Threshold Is || " + _distThreshold);
        }
        return false;
    }
}
