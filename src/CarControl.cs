/*
 * Each Update reads the rigidbody's speed along its forward axis and, if user input is on,
 * refreshes the inputs. It then adds motor drive and takes off brake and rolling loss, clamps the
 * result, turns in proportion to speed, and writes the velocity back along the new forward axis.
 * Public methods let buttons set the pedal flags and let other code stop the car or end user
 * control.
 */
using UnityEngine;

/// <summary>
/// Drives the vehicle's rigidbody along its forward axis from the inputs; the user's input is read
/// only while readUserInput is set.
/// </summary>
public class CarControl : MonoBehaviour
{
    public bool readUserInput;
    [Tooltip("From 0 to 1")]
    public float motorInput;
    [Tooltip("From 0 to 1")]
    public float brakeInput;
    [Tooltip("From 0 to 1")]
    public float handbrakeInput;
    [Tooltip("1 forward, -1 reverse, 0 neutral")]
    public int gearInput;
    public float steerInput;

    public float maxSpeed = 10f;
    public float acceleration = 5f;
    public float brakeDeceleration = 10f;
    public float rollingDeceleration = 1f;
    [Tooltip("Degrees a second at full lock and top speed")]
    public float turnRate = 90f;

    private bool gasPressed;
    private bool brakePressed;

    void Update()
    {
        float speed = Vector3.Dot(rigidbody.velocity, transform.forward);
        if (readUserInput)
        {
            ReadUserInput(speed);
        }

        speed += gearInput * motorInput * acceleration * Time.deltaTime;
        // Braking pulls toward zero but never past it. At speed 2 with brake 1, deceleration 10
        // and deltaTime 0.1, the step is (1 × 10 + 1) × 0.1 = 1.1, leaving 0.9.
        speed = Mathf.MoveTowards(speed, 0, ((brakeInput + handbrakeInput) * brakeDeceleration + rollingDeceleration) * Time.deltaTime);
        // Reverse is capped at half of maxSpeed, so the range is -5 to 10 by default.
        speed = Mathf.Clamp(speed, -maxSpeed / 2, maxSpeed);
        // Turning scales with speed and its sign, so a stopped car cannot turn and a reversing car
        // turns the other way.
        transform.Rotate(0, steerInput * turnRate * speed / maxSpeed * Time.deltaTime, 0);
        rigidbody.velocity = transform.forward * speed;
    }

    void ReadUserInput(float speed)
    {
        // The keyboard axis and both flags add up, so pedal can reach 2 or -2. motorInput is
        // clamped to 1, but brakeInput takes the full magnitude.
        float pedal = Input.GetAxis("Vertical") + (gasPressed ? 1 : 0) - (brakePressed ? 1 : 0);
        motorInput = 0;
        brakeInput = 0;
        //going the other way the pedal brakes; braking at a standstill selects reverse
        if (pedal > 0 && speed < -0.1f || pedal < 0 && speed > 0.1f)
        {
            brakeInput = Mathf.Abs(pedal);
        }
        else if (pedal != 0)
        {
            // With no pedal, gearInput keeps its last value.
            gearInput = pedal > 0 ? 1 : -1;
            motorInput = Mathf.Clamp01(Mathf.Abs(pedal));
        }

        steerInput = Input.GetAxis("Horizontal");
        if (SteeringWheel.I != null && SteeringWheel.I.enabled)
        {
            steerInput += SteeringWheel.I.Steering;
        }
        steerInput = Mathf.Clamp(steerInput, -1, 1);
        handbrakeInput = Mathf.Clamp01(Input.GetAxis("Jump"));
    }

    public void StopCar()
    {
        motorInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;
        steerInput = 0;
        gearInput = 0;
        rigidbody.velocity = Vector3.zero;
    }

    public void DisableUserInput()
    {
        readUserInput = false;
    }

    public void PressedGas()
    {
        gasPressed = true;
    }

    public void ReleasedGas()
    {
        gasPressed = false;
    }

    public void PressedBrake()
    {
        brakePressed = true;
    }

    public void ReleasedBrake()
    {
        brakePressed = false;
    }
}
