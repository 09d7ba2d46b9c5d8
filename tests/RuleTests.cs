// The rules and branches that the jobs rest on, played through the game scene.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Every fact starts from the Play base, so prefs written with Set before the click or load that
/// opens a scene are the values that scene runs with, and Dispose fails the fact on any script
/// error.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// The collider's height serves as the slide state: size.y is 1 while sliding and 2 when
    /// standing, as the steering fact checks.
    /// </summary>
    BoxCollider Body => Runner.GetComponent<BoxCollider>();

    [Fact]
    public void Keys_and_swipes_steer_the_runner()
    {
        StartRun();
        game.Key("Jump");
        game.Wait(0.2f);
        Assert.True(Runner.transform.position.y > 1);
        game.Key("Slide");
        // The collider shrinks over frames, so the check polls for up to a second instead of
        // reading it at once.
        WaitUntil(() => Body.size.y == 1, 1);
        game.Key("turnLeft");
        game.Wait(0.2f);
        // A left turn moves the runner one lane to negative z; the swipes below must give the same
        // positions as the keys.
        Assert.Equal(-Scenes.Lane, Runner.transform.position.z);
        game.Key("turnRight");
        game.Wait(0.2f);
        Assert.Equal(0, Runner.transform.position.z);
        game.Swipe("right");
        game.Wait(0.2f);
        Assert.Equal(Scenes.Lane, Runner.transform.position.z);
        game.Swipe("left");
        game.Wait(0.2f);
        Assert.Equal(0, Runner.transform.position.z);
        // Waits for the slide to end so the upward swipe starts from a standing body.
        WaitUntil(() => Body.size.y == 2, 1);
        game.Swipe("up");
        game.Wait(0.2f);
        Assert.True(Runner.transform.position.y > 1);
        game.Swipe("down");
        WaitUntil(() => Body.size.y == 1, 1);
        game.Key("Run");
        Assert.True(Runner.runningMode);
        // Run both sets runningMode and speeds time fourfold, unlike the shield used in other
        // facts.
        Assert.Equal(4, Time.timeScale);
    }

    [Fact]
    public void The_endless_run_speeds_up_every_2500_metres()
    {
        // The loop re-arms a shield from this stock of 20 whenever runningMode is off, while
        // asserting the run stays alive and time stays at normal speed.
        Set("Shield", 20);
        StartRun();
        // The run heads toward negative x, so -2490 stops just short of the 2500-metre mark.
        while (Runner.transform.position.x > -2490)
        {
            Assert.False(Runner.gameOver);
            Assert.Equal(1, Time.timeScale);
            if (!Runner.runningMode)
            {
                game.Click("CanvasButtons.Shield");
            }
            Host.Step();
        }
        // After this half second the runner is past 2500 m: one speed-up gives 1.00 + 0.02 = 1.02,
        // while counting it twice would give 1.04 and fall outside the range.
        game.Wait(0.5f);
        // One step of 0.02: a single Dist counts the run, though the start panel's Start goes through Restart.
        Assert.InRange(Time.timeScale, 1.01f, 1.03f);
    }

    [Fact]
    public void The_track_is_laid_with_what_is_left_of_the_pools()
    {
        // A single car, then two buses and no sliding coin line: the rest are out on the road.
        Set("Shield", 1);
        StartRun();
        game.Click("CanvasButtons.Shield");
        GameController gc = game.Find<GameController>();
        // The smallest x among active stage parts is the farthest piece of track laid so far.
        float Laid() => gc.genStagesParts.Where(p => p.activeSelf).Min(p => p.transform.position.x);
        foreach (string[] free in new[] { new[] { "Car1" }, new[] { "Bus1", "Bus2" } })
        {
            // Each obstacle not in the free list, and every sliding coin line, is set 300 ahead
            // and 30 to the side, so the pools hold no spare copy of them.
            foreach (GameObject o in gc.genObstParts.Where(o => !free.Contains(o.name)).Concat(gc.SCoins))
            {
                Ahead(o, 300);
                o.transform.position += Vector3.forward * 30;
            }
            // Deactivating the free pieces leaves them as the only ones the GameController can
            // take.
            System.Array.ForEach(free, name => Pool(name).SetActive(false));
            float laid = Laid();
            // The track must grow within 5 s, which it can only do with the free pieces.
            WaitUntil(() => Laid() < laid, 5);
        }
    }

    [Fact]
    public void Stage_objectives_are_coins_collectables_or_a_total_score()
    {
        // Keys are stage numbers; the texts are matched exactly, including the missing space in
        // the stage 41 score objective.
        var stages = new Dictionary<int, string[]>
        {
            [1] = new[] { "Collect 50 Coins", "Collect 1 Star" },
            [11] = new[] { "Collect 5 Stars", "Collect 1 $500", "Collect 5 Rings" },
            [41] = new[] { "Get a Total Score of50000", "Collect 500 Coins", "Collect 11 Gold Crowns", "Collect 6 Diamonds" },
        };
        foreach (var stage in stages)
        {
            game.Load("MainMenu");
            // CurStage holds one less than the stage number, so stage 1 is stored as 0.
            Set("CurStage", stage.Key - 1);
            StartRun("StageMode");
            // Pausing shows the objectives panel that the asserts read.
            game.Click("LevelUpAndPauseCanvas.Paused");
            string shown = game.Show();
            for (int i = 0; i < stage.Value.Length; i++)
            {
                Assert.Contains("Objective" + (i + 1) + ": " + stage.Value[i] + "\n", shown);
            }
            // No objective beyond the expected count may appear.
            Assert.DoesNotContain("Objective" + (stage.Value.Length + 1), shown);
            // Stage 41 shows one TickBox fewer than objectives, 3 for its 4; the other stages show
            // one per objective.
            Assert.Equal(stage.Value.Length - (stage.Key == 41 ? 1 : 0), Regex.Matches(shown, "TickBox").Count);
        }
    }

    [Fact]
    public void Missed_items_take_stars_away_before_the_stage_is_cleared()
    {
        Set("CoinValue", 3);
        Set("Shield", 1);
        StartRun("StageMode");
        game.Click("CanvasButtons.Shield");
        var filler = game.Find<Scores>().starFiller;
        Assert.Equal(1, filler.fillAmount);
        // This line is moved into the next lane so the runner misses it: the first miss halves the
        // filler and shows StarLost1.
        Ahead(Pool("SlideCoins1"), 10);
        Pool("SlideCoins1").transform.position += Vector3.forward * Scenes.Lane;
        game.Wait(0.8f);
        Assert.Equal(0.5f, filler.fillAmount);
        Assert.Contains("StarLost1", game.Show());
        // A star at height 5 passes over the runner, and that second miss empties the filler.
        Ahead(Pool("star"), 10, 5);
        game.Wait(0.8f);
        Assert.Equal(0, filler.fillAmount);
        Assert.Contains("StarLost2", game.Show());
        for (int i = 2; i <= 5; i++)
        {
            Ahead(Pool("SlideCoins" + i), 10);
            game.Wait(0.8f);
        }
        Assert.False(Runner.gameOver);
        // A star at height 1 is taken, and that ends the stage.
        Ahead(Pool("star"), 10, 1);
        WaitUntil(() => Runner.gameOver, 1);
        game.Wait(1.2f);
        string results = game.Show();
        // With one star earned, only the second and third stars show empty, no bonus gems are paid
        // and the first stage stores '1'.
        Assert.DoesNotContain("EmptyStar1", results);
        Assert.Contains("EmptyStar2", results);
        Assert.Contains("EmptyStar3", results);
        Assert.DoesNotContain("BonusGems", results);
        Assert.Equal(0, Pref("Gems"));
        Assert.Equal('1', PlayerPrefs.GetString("Stars")[0]);
    }

    // Five coins of one line, taken at a CoinValue level with the runner's score at a given value.
    int LineValue(string line, float score)
    {
        int before = game.Find<Scores>().score;
        // Setting the score picks the bracket the coin value depends on.
        Runner.Score = score;
        Ahead(Pool(line), 10);
        // 0.7 s lets the runner pass all five coins of a line laid 10 ahead.
        game.Wait(0.7f);
        return game.Find<Scores>().score - before;
    }

    [Fact]
    public void Coin_values_follow_the_CoinValue_level_and_the_score()
    {
        Set("Shield", 3);
        // Each row holds a CoinValue level, then a score and the total for five coins: at level 4
        // and score 2500 they pay 3, 4, 3, 4, 3 = 17, and at level 7 and 2500 they pay 3, 6, 10,
        // 3, 6 = 28.
        var levels = new (int level, (float score, int value)[] lines)[]
        {
            (2, new[] { (2500f, 10) }),
            (4, new[] { (500f, 15), (2500f, 3 + 4 + 3 + 4 + 3) }),
            (7, new[] { (500f, 15), (1500f, 3 + 6 + 3 + 6 + 3), (2500f, 3 + 6 + 10 + 3 + 6) }),
        };
        foreach (var (level, lines) in levels)
        {
            Set("CoinValue", level);
            // Reloading the scene is what brings in the new CoinValue; Begin then starts the run
            // without going back through the main menu.
            game.Load("GamePlay");
            Begin();
            game.Click("CanvasButtons.Shield");
            for (int i = 0; i < lines.Length; i++)
            {
                // Each score uses its own coin line, so none has been taken already.
                Assert.Equal(lines[i].value, LineValue("SlideCoins" + (i + 1), lines[i].score));
            }
        }
    }

    [Fact]
    public void Store_prices_follow_the_level_and_short_funds_buy_nothing()
    {
        game.Load("Store");
        game.Click("Store.SimplePower");
        // Prices for Magnet levels 1 to 7: five coin prices, then 40 gems at level 6, then no
        // price at the top level.
        string[] costs = { "200", "500", "2000", "5000", "10000", "40", "Top Level" };
        for (int level = 1; level <= 7; level++)
        {
            Set("Magnet", level);
            game.Click("Store.SimplePower");
            string shown = game.Show();
            Assert.Contains("Cost: " + costs[level - 1], shown);
            Assert.Equal(level < 6, shown.Contains("CoinIcon"));
            Assert.Equal(level == 6, shown.Contains("GemIcon"));
            // A level label is shown only from level 2 up.
            Assert.Equal(level > 1, shown.Contains("Level" + level));
        }

        Set("Magnet", 5);
        // Level 5 costs 10000 coins, so 9999 is one coin short and neither the level nor the coins
        // change.
        Set("Coins", 9999);
        game.Click("Store.SimplePower");
        game.Click("Store.UpdatePowers");
        Assert.Equal(5, Pref("Magnet"));
        Assert.Equal(9999, Pref("Coins"));
        Set("Magnet", 6);
        // Level 6 costs 40 gems: 39 refuses, 40 buys level 7 and leaves 0 gems.
        Set("Gems", 39);
        game.Click("Store.SimplePower");
        game.Click("Store.UpdatePowers");
        Assert.Equal(6, Pref("Magnet"));
        Set("Gems", 40);
        game.Click("Store.UpdatePowers");
        Assert.Equal(7, Pref("Magnet"));
        Assert.Equal(0, Pref("Gems"));
        // At level 7 a further upgrade changes nothing.
        game.Click("Store.UpdatePowers");
        Assert.Equal(7, Pref("Magnet"));

        // With 499 coins neither the special power nor the character to the right is bought, and
        // the coins stay untouched.
        Set("Coins", 499);
        game.Click("Store.SpecialPower");
        game.Click("Store.Buy");
        Assert.Equal(0, Pref("Sneakers"));
        game.Click("Store.Character");
        game.Click("Store.Right");
        game.Click("Store.Buy");
        Assert.Equal(0, Pref("Girl"));
        Assert.Equal(499, Pref("Coins"));
    }

    [Fact]
    public void Power_ups_last_and_multiply_by_their_level()
    {
        // Level 1 gives a 10 s magnet and a multiplier of 2; level 7 gives 25 s and 12.
        foreach ((int level, float magnet, int multiplier) in new[] { (1, 10f, 2), (7, 25f, 12) })
        {
            Set("Magnet", level);
            Set("Multiplier", level);
            game.Load("GamePlay");
            Begin();
            Ahead(Pool("Magnet"), 8, 1);
            WaitUntil(() => Runner.magnetPowerUp, 1);
            Assert.Equal(magnet, Runner.timemg, 1);
            Ahead(Pool("Multiplier"), 8, 1);
            WaitUntil(() => Runner.timeml > 0, 1);
            // The short wait lets the multiplier take effect before the score is sampled.
            game.Wait(0.3f);
            float score = Runner.Score, distance = Runner.distance;
            game.Wait(1);
            // Score per unit of distance is half the multiplier: 1 at level 1 and 6 at level 7.
            Assert.Equal(0.5f * multiplier, (Runner.Score - score) / (Runner.distance - distance), 3);
        }
    }

    [Fact]
    public void A_stage_keeps_its_best_stars_and_unlocks_the_next_up_to_the_fiftieth()
    {
        // LevNo 3 with CurStage 2 is the third stage, whose stars are kept at index 2 of the Stars
        // string.
        Set("LevNo", 3);
        Set("CurStage", 2);
        game.Load("GamePlay");
        Runner.UpdateVal(2);
        Assert.Equal("0020", PlayerPrefs.GetString("Stars").Substring(0, 4));
        Assert.Equal(3, Pref("CurStage"));
        // A lower result keeps the stored 2, a higher one replaces it, and a replay does not
        // advance CurStage again.
        Runner.UpdateVal(1);
        Assert.Equal('2', PlayerPrefs.GetString("Stars")[2]);
        Runner.UpdateVal(3);
        Assert.Equal('3', PlayerPrefs.GetString("Stars")[2]);
        Assert.Equal(3, Pref("CurStage"));

        // At stage 50 the stars are stored but CurStage stays at 49, and opening stage mode from
        // the menu leaves LevNo at 50.
        Set("LevNo", 50);
        Set("CurStage", 49);
        game.Load("GamePlay");
        Runner.UpdateVal(2);
        Assert.Equal('2', PlayerPrefs.GetString("Stars")[49]);
        Assert.Equal(49, Pref("CurStage"));
        game.Load("MainMenu");
        game.Click("MainMenuScript.StageMode");
        Assert.Equal(50, Pref("LevNo"));
    }

    [Fact]
    public void Stages_spawn_the_collectables_of_their_range()
    {
        var stages = new Dictionary<int, string[]>
        {
            [4] = new[] { "star", "cash100" },
            [11] = new[] { "star", "cash500", "ring" },
            [41] = new[] { "crownG", "diamond" },
        };
        foreach (var stage in stages)
        {
            game.Load("MainMenu");
            Set("CurStage", stage.Key - 1);
            StartRun("StageMode");
            var seen = new HashSet<string>();
            // The fact allows up to 3600 steps, a minute at 60 steps per second, and stops as soon
            // as enough names are seen.
            for (int frame = 0; frame < 60 * 60 && seen.Count < stage.Value.Length; frame++)
            {
                if (!Runner.runningMode)
                {
                    game.Key("Run");
                }
                Host.Step();
                seen.UnionWith(Host.Objects.Where(go => go.activeSelf && go.GetComponent<Collectables>() != null).Select(go => go.name));
            }
            // Sorting ignores the order names were seen in, and any name from outside the stage's
            // range fails the match.
            Assert.Equal(stage.Value.OrderBy(n => n), seen.OrderBy(n => n));
        }
    }

    [Fact]
    public void Save_me_and_the_specials_refuse_when_short()
    {
        StartRun();
        foreach (string special in new[] { "DoubleCoins", "Shield", "HighJump", "HeadStart" })
        {
            game.Click("CanvasButtons." + special);
        }
        // With none in stock, each special is refused and leaves the defaults unchanged.
        Assert.False(Runner.runningMode);
        Assert.Equal(1, game.Find<Scores>().multiplier);
        Assert.Equal(800, Runner.jumpSpeed);
        Assert.Equal(1, Time.timeScale);

        Set("Gems", 1);
        Set("Shield", 1);
        Ahead(Pool("JumpBlock1"), 10);
        WaitUntil(() => Runner.gameOver, 1);
        game.Click("CanvasButtons.Shield");
        // Once the run has ended, the Shield click no longer spends a shield.
        Assert.Equal(1, Pref("Shield"));
        // Gives the offer time to appear; ExtraLife then refuses because none is in stock, while
        // SaveMe takes the single gem.
        game.Wait(3.1f);
        game.Click("CanvasButtons.ExtraLife");
        Assert.True(Runner.gameOver);
        game.Click("CanvasButtons.SaveMe");
        Assert.False(Runner.gameOver);
        Set("Gems", 1);
        game.Wait(0.5f);
        Ahead(Pool("JumpBlock2"), 10);
        WaitUntil(() => Runner.gameOver, 1);
        game.Wait(3.1f);
        // With 1 gem the second save is refused, so it costs more than the first, and the gem
        // stays unspent.
        Assert.Contains("GemsCost: Not Enough", game.Show());
        game.Click("CanvasButtons.SaveMe");
        Assert.True(Runner.gameOver);
        Assert.Equal(1, Pref("Gems"));
    }
}
