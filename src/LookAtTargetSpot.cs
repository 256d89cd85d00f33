/*
 * Turns this object each frame to face the named scene object, but only while they are more than
 * 15 units apart.
 */
using UnityEngine;

public class LookAtTargetSpot : MonoBehaviour
{
    public GameObject _targetSpot;
    float distance;

    void Start()
    {
        GetTargetSpot();
    }

    public void GetTargetSpot()
    {
		// GameObject.Find returns null when no active object has this name, which leaves Update
		// idle until this runs again.
		_targetSpot = GameObject.Find("TargetSpot[S]");
    }

    void Update()
    {
        if (_targetSpot == null)
            return;

        distance = Vector3.Distance(transform.position, _targetSpot.transform.position);

        if (distance > 15)
        {
            transform.LookAt(_targetSpot.transform.position);
        }
    }
}
