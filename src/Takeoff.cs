using UnityEngine;

/// <summary>
/// While the take-off button is held, this overwrites the jet's velocity every frame. Rotation is
/// frozen so the jet stays level.
/// </summary>
public class Takeoff : MonoBehaviour
{
    public GameObject f16;

    bool isFlightMode;

    Rigidbody rb;

    private float thrust;
    private float upSpeed;

    void Start()
    {
        thrust = 5000.0f;
        rb = f16.GetComponent<Rigidbody>();
        Debug.Log("Assigning Values");
        rb.freezeRotation = true;
        upSpeed = 150.0f;
    }
    void Update()
    {
        if (isFlightMode)
        {
            // At 60 fps this gives 2.5 up and about 83 forward.
            rb.velocity = new Vector3(0, upSpeed * Time.deltaTime, thrust * Time.deltaTime);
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
