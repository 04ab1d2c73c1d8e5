using UnityEngine;

/// <summary>
/// CurrentWeapon indexes WeaponPrefabs: gun 0, missile 1, bomb 2 and rocket 3.
/// </summary>
public class WeaponController : MonoBehaviour
{
    public int CurrentWeapon;
    public GameObject[] WeaponPrefabs;

    /// <summary>
    /// One shot a call, at the plane's position and rotation.
    /// </summary>
    public void LaunchWeapon()
    {
        Instantiate(WeaponPrefabs[CurrentWeapon], transform.position, transform.rotation);
    }
}
