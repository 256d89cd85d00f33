using UnityEngine;
using System.Collections;


public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
    [Tooltip("This is the camera used for the vehicle selection")]
    public GameObject vehicleSelectionCam;
    [Tooltip("this is the index of the current camera position within the Cam Positions array ALWAYS needs to be 0")]
    public int currentVehicleIndex;
    [Tooltip("The speed from 0-1 we want the camera to move")]
    public float camMoveSpeed;
    [Tooltip("The positions of each camera, just use empty game objects ")]
    public Transform[] camPositions;
    [Tooltip("This is the vehicles you will put in there, make sure that each vehicle is a duplicate of the main vehicle, Rename it and save it as a seperate prefab, but also make sure that the vehicles in here are the ACTUAL vehicles the player will use")]
    public GameObject[] PlayableVehicles;
    [Tooltip("This is the currently selected vehicle")]
    public GameObject SelectedVehicle;
    [Tooltip("This is the next vehicle index always need to be set to 1 more than current vehicle cam")]
    private int nextVehicleIndex = 1;
    private bool moving;

    public void Start()
    {
        //set the playable vehicle to the first vehicle 
        P_VehicleSelection.I.SelectVehicle();
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        // The indices advance at the start, before the camera moves, so callers can read the new
        // index right away.
        moving = true;
        SwitchToNextVehicle();
        float i = 0.0f;
        // Time is a duration in seconds; a zero or negative value breaks the rate.
        float rate = 1.0f / time;
        while (i < 1.0)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            // The last step can overshoot, but Lerp clamps it, so the camera ends exactly on
            // endPos.
            yield return new WaitForEndOfFrame();
        }
        moving = false;
    }


    public void SelectNextVehicle()
    {

        // A press while a move is running is ignored, so only one coroutine drives the camera.
        if (moving)
            return;
        StartCoroutine(MoveObject(vehicleSelectionCam.transform,
            camPositions[currentVehicleIndex].position, camPositions[nextVehicleIndex].position, camMoveSpeed));

    }

    private void SwitchToNextVehicle()
    {
        //if we are at the end of the array go to the front
        if (nextVehicleIndex >= camPositions.Length - 1)
        {
            nextVehicleIndex = 0;
        }
        else
        {
            nextVehicleIndex++;
        }

        //if we are at the end of the array go to the front
        if (currentVehicleIndex >= camPositions.Length - 1)
        {
            currentVehicleIndex = 0;
        }
        else
        {
            currentVehicleIndex++;
        }

    }
}
