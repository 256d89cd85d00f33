using UnityEngine;

/// <summary>
/// The HUD's on-screen wheel: dragging sideways turns it, and its angle is the steering.
/// </summary>
public class SteeringWheel : ALRORIOSingleton<SteeringWheel>
{
    [Tooltip("The furthest the wheel turns either way, in degrees")]
    public float maxAngle = 180f;
    public float angle;

    //from -1 (full left) to 1 (full right)
    public float Steering
    {
        get { return angle / maxAngle; }
    }

    void OnDrag(Vector2 delta)
    {
        angle = Mathf.Clamp(angle + delta.x, -maxAngle, maxAngle);
        transform.localRotation = Quaternion.Euler(0, 0, -angle);
    }

    public void ResetWheel()
    {
        angle = 0;
        transform.localRotation = Quaternion.identity;
    }
}
