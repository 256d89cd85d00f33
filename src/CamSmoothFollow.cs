/*
 * Each LateUpdate places the camera distance behind the target along the target's yaw and height
 * above it. Angle, height and position are each eased by their damping times deltaTime, and the
 * camera then aims at a point above the target. Setting reset makes it jump straight there for one
 * frame.
 */
using UnityEngine;

/// <summary>
/// Keeps the camera behind the target at distance and height, eased by the dampings.
/// </summary>
public class CamSmoothFollow : ALRORIOSingleton<CamSmoothFollow>
{
    public Transform target;
    public float distance = 10f;
    public float height = 5f;
    [Tooltip("The camera looks at the target this share of height above it")]
    public float targetHeightRatio = 0.5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
    public float velocityDamping = 5f;
    [Tooltip("When set, the camera jumps straight to its place")]
    public bool reset;

    public void LateUpdate()
    {
        if (target == null)
            return;

        float wantedAngle = target.rotation.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float angle = reset ? wantedAngle : Mathf.LerpAngle(transform.rotation.eulerAngles.y, wantedAngle, rotationDamping * Time.deltaTime);

        Vector3 wanted = target.position - Quaternion.Euler(0, angle, 0) * Vector3.forward * distance;
        wanted.y = reset ? wantedHeight : Mathf.Lerp(transform.position.y, wantedHeight, heightDamping * Time.deltaTime);
        transform.position = reset ? wanted : Vector3.Lerp(transform.position, wanted, velocityDamping * Time.deltaTime);
        // With height 5 and targetHeightRatio 0.5, the camera aims 2.5 units above the target.
        transform.LookAt(target.position + Vector3.up * height * targetHeightRatio);
        // Clearing the flag keeps the jump to a single frame.
        reset = false;
    }
}
