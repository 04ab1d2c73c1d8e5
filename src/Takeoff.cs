/*
 * Moves the f16 Rigidbody at a fixed velocity while the take-off button is held: ButtonTakOffDown
 * sets isFlightMode, ButtonTakeOffUp clears it, and Update applies the velocity each frame.
 */
using UnityEngine;

public class Takeoff : MonoBehaviour
{
    public GameObject f16;

    bool isFlightMode;

    Rigidbody rb;

    private float forwardSpeed;
    private float upSpeed;

    void Start()
    {
        // 83.333 along z and 2.5 up form the held velocity; freezing rotation keeps the body from
        // tipping.
        forwardSpeed = 83.333f;
        rb = f16.GetComponent<Rigidbody>();
        Debug.Log("Assigning Values");
        rb.freezeRotation = true;
        upSpeed = 2.5f;
    }
    void Update()
    {
        if (isFlightMode)
        {
            // Velocity is per second, so the speed is the same at any frame rate.
            rb.velocity = new Vector3(0, upSpeed, forwardSpeed);
        }
        else
        {
            Debug.Log("TakeOff Button Up");
        }
    }

    public void ButtonTakOffDown()
    {
        isFlightMode = true;
    }

    public void ButtonTakeOffUp()
    {
        isFlightMode = false;
    }
}
