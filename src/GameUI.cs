using UnityEngine;

/// <summary>
/// While Mode is GameOver the game is held still with Time.timeScale at 0. GameManager.Awake sets it
/// back to 1 on the next scene load.
/// </summary>
public class GameUI : MonoBehaviour
{
    public enum State { Playing, GameOver }

    public State Mode;
    public PlayerController play;
    public WeaponController weapon;

    void Update()
    {
        if (Mode == State.GameOver)
        {
            Time.timeScale = 0;
        }
    }
}
