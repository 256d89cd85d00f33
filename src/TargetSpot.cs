/*
 * Provides the same toggle for the final spot that ParkingChecker tests: after one second, a
 * roundScore of 500 or more turns it on.
 */
using UnityEngine;
using System.Collections;

public class TargetSpot : ALRORIOSingleton<TargetSpot>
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
