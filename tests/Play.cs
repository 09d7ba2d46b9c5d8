// Launches the game as the example does, with the saved game in memory and Random seeded, and
// drives it with the example's clicks, keys and waits. Every test ends with no script exception.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh Game. Dispose fails the test if any script error was logged, even when
/// every assertion passed.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly Game game = new Game(null, 1);

    protected RunningC Runner => game.Find<RunningC>();

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);

    // From the main menu into a run, past its intro.
    protected void StartRun(string mode = "EndlessMode")
    {
        game.Click("MainMenuScript." + mode);
        Begin();
    }

    // From the game scene's start panel into a run, past its intro.
    protected void Begin()
    {
        game.Click("LevelUpAndPauseCanvas.StartGame");
        WaitUntil(() => !Runner.gameOver, 10);
    }

    protected void WaitUntil(Func<bool> done, float seconds)
    {
        // Sixty steps count as one second. The loop stops as soon as done holds, and the assertion
        // then reports a timeout.
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Host.Step();
        }
        Assert.True(done(), "still waiting after " + seconds + " s");
    }

    /// <summary>
    /// First throws if no object carries that name.
    /// </summary>
    protected static GameObject Pool(string name) => Host.Objects.First(go => go.name == name);

    // Lays one of the scene's objects in the runner's lane, ahead of it, as the GameController lays
    // them: taken from its pool (where the track may be using it) and set out afresh.
    protected void Ahead(GameObject go, float distance, float height = 0)
    {
        Vector3 p = Runner.transform.position;
        // Turning the object off and on re-runs its enable handling, even when the track already
        // has it out.
        go.SetActive(false);
        go.SetActive(true);
        // The runner advances toward negative x, so subtracting the distance puts the object ahead
        // of it, in the lane it is heading to.
        go.transform.position = new Vector3(p.x - distance, height, Runner.OldGoto);
    }

    /// <summary>
    /// Host.Errors collects script exceptions for the whole test.
    /// </summary>
    public void Dispose() => Assert.Empty(Host.Errors);
}
