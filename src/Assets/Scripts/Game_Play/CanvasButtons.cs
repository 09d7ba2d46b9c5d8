/*
 * Button handlers for the run: each pays from a count kept in PlayerPrefs, then calls the player's
 * RunningC, which Start finds through the GameController on the same object, so no handler may run
 * before Start.
 */
using UnityEngine;

public class CanvasButtons : MonoBehaviour
{
    public GameObject player;
    RunningC runner;

    void Start()
    {
        player = GetComponent<GameController>().player1;
        runner = player.GetComponent<RunningC>();
    }
    //**************Save Me Panel*****************
    public void SaveMe()
    {
        // The gem price grows with runner.saved: with saved at 2, three gems are needed and taken.
        int cost = runner.saved + 1;
        if (PlayerPrefs.GetInt("Gems") >= cost)
        {
            PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - cost);
            runner.SaveMe();
        }
    }
    public void ExtraLife()
    {
        if (PlayerPrefs.GetInt("ExtraLife") > 0)
        {
            PlayerPrefs.SetInt("ExtraLife", PlayerPrefs.GetInt("ExtraLife") - 1);
            runner.SaveMe();
        }
    }
    //**************Special Powers During The Run*****************
    public void DoubleCoins()
    {
        if (Spend("DoubleCoins"))
        {
            runner.timeD = runner.DoubleCoinPowerUpTime;
            // Stopping the named coroutine first keeps a second copy from running beside the
            // first.
            runner.StopCoroutine("DoubleCoins");
            runner.StartCoroutine("DoubleCoins");
        }
    }
    public void Shield()
    {
        if (Spend("Shield"))
        {
            runner.timeSh = runner.ShieldPowerUpTime;
            runner.StopCoroutine("Shield");
            runner.StartCoroutine("Shield");
        }
    }
    public void HighJump()
    {
        if (Spend("Sneakers"))
        {
            runner.timeS = runner.sneakerPowerUpTime;
            runner.StopCoroutine("Sneakers");
            runner.StartCoroutine("Sneakers");
        }
    }
    public void HeadStart()
    {
        if (Spend("HeadStart"))
        {
            runner.HeadStart();
        }
    }
    bool Spend(string item)
    {
        // A missing key reads as 0, so an item never bought is refused and its count is left
        // unchanged.
        if (runner.gameOver || PlayerPrefs.GetInt(item) <= 0)
        {
            return false;
        }
        PlayerPrefs.SetInt(item, PlayerPrefs.GetInt(item) - 1);
        return true;
    }
}
