using UnityEngine;

/// <summary>
/// On a base: playing it activates its level, skipping it leaves the level off and hides the base.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public GameObject Level;

    public void PlayButtonClick()
    {
        Level.SetActive(true);
    }

    public void SkipButtonClick()
    {
        Level.SetActive(false);
        gameObject.SetActive(false);
    }
}
