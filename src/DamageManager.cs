using UnityEngine;

/// <summary>
/// The plane's hit points, which GameManager shows on the health bar.
/// </summary>
public class DamageManager : MonoBehaviour
{
    public int HP;
}
