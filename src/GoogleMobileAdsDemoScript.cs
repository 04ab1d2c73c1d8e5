using UnityEngine;

/// <summary>
/// GoogleMobileAdsDemoHandler leaves its message in OutputMessage.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static string OutputMessage;
}
