using UnityEngine;

/// <summary>
/// The camera's view of the plane: each frame, while it has a Target, the camera stands at the
/// Target's position plus Offset.
/// </summary>
public class FlightView : MonoBehaviour
{
    public GameObject Target;
    public Vector3 Offset = new Vector3(0, 5, -20);

    void Update()
    {
        if (Target)
        {
            transform.position = Target.transform.position + Offset;
        }
    }
}
