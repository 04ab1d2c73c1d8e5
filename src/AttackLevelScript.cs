using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the AttackLevelSelection scene. Level is static, so the choice outlives the scene
/// change.
/// </summary>
public class AttackLevelScript : MonoBehaviour
{
    /// <summary>
    /// "FreePlay", "Easy", "Normal" or "Hard".
    /// </summary>
    public static string Level;

    public void LevelButton(string level)
    {
        Level = level;
        SceneManager.LoadScene("GamePlay");
    }
}
