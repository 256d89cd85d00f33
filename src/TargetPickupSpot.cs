/*
 * Shows or hides the object reached through ThisT and logs the state. The coroutine enables it
 * after one second only when roundScore is at least 500, which one VehicleHealth explosion hit
 * supplies.
 */
using UnityEngine;
using System.Collections;

public class TargetPickupSpot : ALRORIOSingleton<TargetPickupSpot>
{
    void Start()
    {
    }

    void OnEnable()
    {
    }

    public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
    {
        Debug.Log("Enabled = :: " + check);
        ThisT.gameObject.SetActive(check);
    }

    IEnumerator CR_CheckIfWeShouldEnableTargetSpot()
    {
        yield return new WaitForSeconds(1);
        CheckIfTargetSpotShouldBeTurnedOn(ReferenceManager.I.scoreSystem.roundScore >= 500);
    }
}
