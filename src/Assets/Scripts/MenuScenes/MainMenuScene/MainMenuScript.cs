/*
 * Fills PlayerPrefs with starting values when no Stars key exists, and loads GamePlay with LevNo
 * at the stage after CurStage, or 0 for endless play.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    //**********True on the game's first launch************
    public bool first;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("Stars"))
        {
            first = true;
            PlayerPrefs.SetString("Stars", new string('0', 50));
            PlayerPrefs.SetInt("Magnet", 1);
            PlayerPrefs.SetInt("Multiplier", 1);
            PlayerPrefs.SetInt("PowerUpFreq", 1);
            PlayerPrefs.SetInt("CoinValue", 1);
        }
        // Time.time is 0 only in the launch's first frame, so returning to this menu later leaves
        // Starting alone.
        if (Time.time == 0)
        {
            //*******The game has just been launched*******
            PlayerPrefs.SetInt("Starting", 1);
        }
    }
    public void StageMode()
    {
        PlayerPrefs.SetInt("LevNo", PlayerPrefs.GetInt("CurStage") + 1);
        Application.LoadLevel("GamePlay");
    }
    public void EndlessMode()
    {
        PlayerPrefs.SetInt("LevNo", 0);
        Application.LoadLevel("GamePlay");
    }
}
