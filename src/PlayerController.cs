using UnityEngine;

/// <summary>
/// On each plane, off until take-off. GameManager.Start hands it to GameUI.play.
/// </summary>
public class PlayerController : MonoBehaviour
{
}
