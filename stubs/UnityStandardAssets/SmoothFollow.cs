// A stand-in for the standard-assets camera script SmoothFollow, which is not part of this project:
// the game only turns it off.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
    }
}
