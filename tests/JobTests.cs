// One short test for each job of the game (shared/jobs.md), played through the scenes as the example builds them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : Play
{
    [Fact]
    public void Language_is_chosen_on_the_first_launch_and_read_by_every_scene()
    {
        Assert.DoesNotContain("LangPanel", game.Show());
        game.Wait(0.5f);
        Assert.Contains("LangPanel", game.Show());
        game.Click("MainMenuSceneTexts.LanguageSelected", "FR");
        Assert.Contains("EndlessModeButton: Mode sans fin", game.Show());
        Assert.DoesNotContain("LangPanel", game.Show());

        game.Load("Settings");
        Assert.Contains("Title: réglage", game.Show());
        game.Click("SettingsSceneTexts.LangButton");
        Assert.Contains("LangPanel", game.Show());
        game.Click("SettingsSceneTexts.LanguageSelected", "JP");
        Assert.Contains("Title: 設定", game.Show());
        Assert.Equal("JP", PlayerPrefs.GetString("Language"));

        game.Load("Map");
        Assert.Contains("Title: ステージモード", game.Show());
        game.Load("Store");
        Assert.Contains("CoinsLabel: コイン", game.Show());
        game.Load("GamePlay");
        Assert.Contains("StartButton: 開始", game.Show());
        game.Load("Settings");
        game.Click("SettingsSceneTexts.LanguageSelected", "XX");
        Assert.Contains("Title: Setting", game.Show());
    }

    [Fact]
    public void Music_starts_with_the_first_menu_of_a_launch_and_follows_the_scenes()
    {
        string saved = Path.GetTempFileName();
        File.Delete(saved);
        var launch = new Game(saved, 1);
        Assert.Contains("Music: playing", launch.Show());
        launch.Load("GamePlay");
        Assert.Contains("Music: silent", launch.Show());
        launch.Load("Store");
        Assert.Contains("Music: playing", launch.Show());
        launch.Load("MainMenu");
        Assert.Single(Host.Objects, go => go.GetComponent<ImmortalSounds>() != null);

        Set("Music", 1);
        var next = new Game(saved, 1);
        next.Wait(1);
        Assert.Contains("Music: silent", next.Show());
        Assert.DoesNotContain("LangPanel", next.Show());
        File.Delete(saved);
    }

    static readonly (string label, string key)[] Items = { ("Coin", "Coins"), ("Gem", "Gems"), ("Head Start", "HeadStart"),
        ("Double Coin", "DoubleCoins"), ("Extra Li", "ExtraLife"), ("High Jump", "Sneakers"), ("Shield", "Shield") };

    [Fact]
    public void Mystery_boxes_give_different_items_for_gems()
    {
        Set("Gems", 46);
        game.Load("Store");
        game.Click("Store.Right");
        game.Click("Store.Right");
        Assert.Contains("SelectedItemName: Gold Mystery Box", game.Show());
        var before = Items.ToDictionary(i => i.key, i => Pref(i.key));
        game.Click("Store.Buy");

        string[] won = game.Find<Store>().MysteryBoxItemsWonText.text.Split('\n').Where(l => l != "").ToArray();
        Assert.Equal("Congratulations You Have Got", won[0]);
        string KeyOf(string line) => Items.Single(i => line.Split(' ', 2)[1].StartsWith(i.label)).key;
        Assert.Equal(3, won.Skip(1).Select(KeyOf).Distinct().Count());
        foreach (string line in won.Skip(1))
        {
            string key = KeyOf(line);
            int spent = key == "Gems" ? 40 : 0;
            Assert.Equal(before[key] - spent + int.Parse(line.Split(' ')[0]), Pref(key));
        }
        if (!won.Any(l => l.Contains("Gem")))
        {
            Assert.Equal(6, Pref("Gems"));
        }

        // A gold box's coins run from 20000 to 50000, as its contents list says.
        Set("Gems", 400);
        var coins = new List<int>();
        for (int i = 0; i < 10; i++)
        {
            game.Click("Store.Buy");
            coins.AddRange(game.Find<Store>().MysteryBoxItemsWonText.text.Split('\n').Where(l => l.Split(' ').Length == 2 && l.EndsWith(" Coins")).Select(l => int.Parse(l.Split(' ')[0])));
        }
        Assert.All(coins, c => Assert.InRange(c, 20000, 50000));
        Assert.Contains(coins, c => c > 30000);

        Set("Gems", 4);
        game.Click("Store.Right");
        game.Click("Store.Buy");
        Assert.Equal(4, Pref("Gems"));
        Assert.DoesNotContain("ItemsWon", game.Show());
    }

    [Fact]
    public void Powers_are_upgraded_for_coins()
    {
        Set("Coins", 700);
        game.Load("Store");
        game.Click("Store.SimplePower");
        game.Click("Store.Right");
        Assert.Contains("Now: Multiplier value is 2", game.Show());
        Assert.Contains("Cost: 200", game.Show());
        game.Click("Store.UpdatePowers");
        Assert.Equal(2, Pref("Multiplier"));
        Assert.Equal(500, Pref("Coins"));
        string shown = game.Show();
        Assert.Contains("Now: Multiplier value is 3", shown);
        Assert.Contains("Next: Multiplier value is 4", shown);
        Assert.Contains("Cost: 500", shown);
        Assert.Contains("Level2", shown);
    }

    [Fact]
    public void The_girl_is_bought_once_and_the_choice_is_kept()
    {
        Set("Coins", 25000);
        game.Load("Store");
        game.Click("Store.Character");
        Assert.Equal(0, Pref("BoyGirl"));
        game.Click("Store.Right");
        Assert.Contains("Cost: 20000", game.Show());
        Assert.Contains("JailBars", game.Show());
        game.Click("Store.Buy");
        Assert.Equal(1, Pref("Girl"));
        Assert.Equal(1, Pref("BoyGirl"));
        Assert.Equal(5000, Pref("Coins"));
        game.Click("Store.Left");
        Assert.Equal(0, Pref("BoyGirl"));
        game.Click("Store.Right");
        Assert.Equal(1, Pref("BoyGirl"));
        Assert.DoesNotContain("JailBars", game.Show());
        Assert.Equal(5000, Pref("Coins"));
    }

    [Fact]
    public void Special_powers_are_bought_one_at_a_time()
    {
        Set("Coins", 9000);
        game.Load("Store");
        game.Click("Store.SpecialPower");
        for (int i = 0; i < 4; i++)
        {
            game.Click("Store.Buy");
            game.Click("Store.Right");
        }
        Assert.Equal(0, Pref("Coins"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Pref("Sneakers"), Pref("Shield"), Pref("HeadStart"), Pref("DoubleCoins") });
        Assert.Contains("HighJumps: 1", game.Show());
        Assert.Contains("DoubleCoins: 1", game.Show());
    }

    [Fact]
    public void Store_panels_open_and_close()
    {
        game.Load("Store");
        game.Click("Store.GetMoreCoins");
        Assert.Contains("BuyCoinsPanel", game.Show());
        game.Click("Store.GetMoreGems");
        Assert.DoesNotContain("BuyCoinsPanel", game.Show());
        Assert.Contains("BuyGemsPanel", game.Show());
        game.Key("Escape");
        Assert.DoesNotContain("BuyGemsPanel", game.Show());
        game.Click("Store.OpenChestItemList");
        Assert.Contains("Contents: Bronze Mystery Box", game.Show());
        game.Click("Store.CloseChestItemList");
        Assert.DoesNotContain("MysteryBoxList", game.Show());
        game.Click("Store.Home");
        Assert.Equal("MainMenu", game.Scene);
    }

    [Fact]
    public void An_endless_run_ends_on_an_obstacle_and_is_scored()
    {
        Set("Gems", 3);
        Set("ExtraLife", 2);
        Set("BestScore", 5);
        StartRun();
        GameObject first = Pool("Street2");
        Assert.True(Host.Objects.Count(go => go.activeInHierarchy && go.GetComponent<Level>() != null) >= 2);
        Ahead(Pool("SlideCoins1"), 15);
        float score = Runner.Score;
        WaitUntil(() => Runner.transform.position.x < -130, 3);
        Assert.True(Runner.Score > score + 20);
        Assert.False(first.activeSelf && first.transform.position.x > Runner.transform.position.x);

        Ahead(Pool("JumpBlock1"), 10);
        WaitUntil(() => Runner.gameOver, 1);
        game.Wait(2.9f);
        Assert.DoesNotContain("SaveMePanel", game.Show());
        game.Wait(0.2f);
        string saveMe = game.Show();
        Assert.Contains("GemsLeft: 3", saveMe);
        Assert.Contains("GemsCost: 1", saveMe);
        Assert.Contains("Count: 2", saveMe);

        game.Click("RunningC.GameDone");
        string results = game.Show();
        Assert.Contains("Coins: Coins: 5", results);
        Assert.Contains("Gems: Gems: 3", results);
        Assert.Contains("Score: Score: " + (int)Runner.Score, results);
        Assert.Equal((int)Runner.Score, Pref("BestScore"));
        Assert.Contains("BestScore: Best Score: " + (int)Runner.Score, results);
        Assert.Equal(5, Pref("Coins"));
        Assert.Equal(1, game.Find<AdMobsInter>().asked);

        game.Click("RunningC.Restart");
        WaitUntil(() => !Runner.gameOver, 10);
        Assert.DoesNotContain("GameOverPanel", game.Show());
        Assert.True(Runner.Score < 50);
    }

    [Fact]
    public void Save_me_pays_gems_or_an_extra_life_to_go_on()
    {
        Set("Gems", 1);
        Set("ExtraLife", 1);
        StartRun();
        // The run ends with the runner stepped back clear of the sign, which the save must clear first.
        Ahead(Pool("Sign1"), 10.3f);
        WaitUntil(() => Runner.gameOver, 1);
        game.Wait(3.1f);
        float x = Runner.transform.position.x;
        game.Click("CanvasButtons.SaveMe");
        Assert.Equal(0, Pref("Gems"));
        Assert.False(Runner.gameOver);
        game.Wait(0.5f);
        Assert.False(Runner.gameOver);
        Assert.True(Runner.transform.position.x < x - 10);
        Assert.DoesNotContain("SaveMePanel", game.Show());

        Ahead(Pool("JumpBlock2"), 10);
        WaitUntil(() => Runner.gameOver, 1);
        game.Wait(3.1f);
        Assert.Contains("GemsCost: Not Enough", game.Show());
        game.Click("CanvasButtons.SaveMe");
        Assert.True(Runner.gameOver);
        game.Click("CanvasButtons.ExtraLife");
        Assert.Equal(0, Pref("ExtraLife"));
        Assert.False(Runner.gameOver);
    }

    [Fact]
    public void Coins_and_gems_are_taken_on_the_run()
    {
        Set("Gems", 2);
        StartRun();
        Ahead(Pool("SlideCoins1"), 15);
        Ahead(Pool("Gem"), 8, 1);
        game.Wait(1);
        Assert.Equal(5, game.Find<Scores>().score);
        Assert.Equal(3, Pref("Gems"));
        string hud = game.Show();
        Assert.Contains("Coins: 5", hud);
        Assert.Contains("Gems: 3", hud);
    }

    [Fact]
    public void Power_ups_and_bought_specials_act_for_their_time()
    {
        Set("DoubleCoins", 1);
        Set("Shield", 1);
        Set("Sneakers", 1);
        Set("HeadStart", 1);
        StartRun();
        Ahead(Pool("Magnet"), 8, 1);
        Ahead(Pool("Multiplier"), 12, 1);
        Ahead(Pool("Sneakers"), 16, 1);
        game.Wait(0.6f);
        Assert.True(Runner.magnetPowerUp);
        Assert.InRange(Runner.timemg, 9, 10);
        Assert.Contains("MultiplierTimer", game.Show());
        Assert.Equal(1600, Runner.jumpSpeed);
        Ahead(Pool("SlideCoins1"), 25);
        Pool("SlideCoins1").transform.position += Vector3.forward * Scenes.Lane;
        game.Click("CanvasButtons.DoubleCoins");
        Assert.Equal(0, Pref("DoubleCoins"));
        game.Wait(1.2f);
        Assert.Equal(10, game.Find<Scores>().score);
        Assert.Contains("DoubleCoinsTimer", game.Show());

        game.Click("CanvasButtons.HighJump");
        Assert.Equal(1600, Runner.jumpSpeed);
        Assert.Equal(0, Pref("Sneakers"));
        float score = Runner.Score;
        game.Click("CanvasButtons.HeadStart");
        Assert.Equal(4, Time.timeScale);
        WaitUntil(() => !Runner.runningMode, 30);
        Assert.True(Runner.Score - score >= 500);
        game.Click("CanvasButtons.Shield");
        Assert.True(Runner.runningMode);
        Assert.Contains("ShieldTimer", game.Show());
        WaitUntil(() => !Runner.runningMode, 11);
        Assert.DoesNotContain("ShieldTimer", game.Show());
        Assert.Equal(800, Runner.jumpSpeed);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Pref("DoubleCoins"), Pref("Shield"), Pref("Sneakers"), Pref("HeadStart") });

        // The head start was taken during the run's opening chase: a bin after it still only slows the runner.
        Ahead(Pool("Bin1"), 6);
        WaitUntil(() => Runner.speed < 30, 1);
        Assert.True(Runner.chaser.gameObject.activeSelf);
        Assert.False(Runner.gameOver);
    }

    [Fact]
    public void Obstacles_slow_the_runner_and_bring_the_chaser()
    {
        Set("Shield", 1);
        StartRun();
        game.Click("CanvasButtons.Shield");
        WaitUntil(() => !Runner.runningMode, 11);
        Assert.False(Runner.chaser.gameObject.activeSelf);
        Ahead(Pool("Bin1"), 6);
        WaitUntil(() => Runner.speed < 30, 1);
        Assert.True(Runner.chaser.gameObject.activeSelf);
        Assert.False(Runner.gameOver);
        game.Wait(1);
        Ahead(Pool("Bin2"), 6);
        WaitUntil(() => Runner.gameOver, 1);

        game.Click("RunningC.Restart");
        WaitUntil(() => !Runner.gameOver, 10);
        GameObject car = Pool("Car1");
        Ahead(car, 50);
        car.transform.position += Vector3.forward * Scenes.Lane;
        float x = car.transform.position.x;
        game.Wait(0.5f);
        Assert.True(car.transform.position.x > x + 3);

        GameObject street = Pool("TruckStreet");
        Ahead(street, 5);
        float[] z = street.GetComponent<Level>().trucks.Concat(street.GetComponent<Level>().trucks2).Select(t => t.transform.position.z).ToArray();
        game.Wait(0.5f);
        Assert.Equal(z, street.GetComponent<Level>().trucks.Concat(street.GetComponent<Level>().trucks2).Select(t => t.transform.position.z));
        game.Wait(1);
        Assert.NotEqual(z, street.GetComponent<Level>().trucks.Concat(street.GetComponent<Level>().trucks2).Select(t => t.transform.position.z));
    }

    [Fact]
    public void A_stage_is_cleared_with_stars_by_its_objectives()
    {
        Set("CoinValue", 3);
        Set("Shield", 1);
        StartRun("StageMode");
        Assert.Equal(1, Pref("LevNo"));
        game.Click("CanvasButtons.Shield");
        game.Click("LevelUpAndPauseCanvas.Paused");
        Assert.Contains("Objective1: Collect 50 Coins", game.Show());
        Assert.Contains("Objective2: Collect 1 Star", game.Show());
        for (int i = 1; i <= 4; i++)
        {
            Ahead(Pool("SlideCoins" + i), 10);
            game.Wait(0.8f);
        }
        game.Click("LevelUpAndPauseCanvas.Paused");
        Assert.Contains("TickBox1\n      Tick", game.Show());
        Ahead(Pool("star"), 10, 1);
        WaitUntil(() => Runner.gameOver, 1);
        Assert.Contains("Collected: 1 Star collected.", game.Show());
        game.Wait(0.2f);
        string results = game.Show();
        Assert.Contains("LevelCompletePanel", results);
        Assert.Contains("Result1: Coins : 60", results);
        Assert.Contains("Result2: Star : 1", results);
        Assert.Contains("BonusGems", results);
        Assert.DoesNotContain("EmptyStar", results);
        game.Wait(1.1f);
        Assert.Equal(5, Pref("Gems"));
        Assert.Equal("3" + new string('0', 49), PlayerPrefs.GetString("Stars"));
        Assert.Equal(1, Pref("CurStage"));
        game.Load("MainMenu");
        game.Click("MainMenuScript.StageMode");
        Assert.Equal(2, Pref("LevNo"));
    }

    [Fact]
    public void A_stage_starts_on_the_tutorial_obstacles_until_the_tutorial_is_done()
    {
        StartRun("StageMode");
        GameObject[] tutorial = game.Find<GameController>().ObsOfTut;
        Assert.All(tutorial, o => Assert.True(o.activeSelf || o.transform.position.x > Runner.transform.position.x));
        Assert.Equal(-180, tutorial[2].transform.position.x);

        Set("Tutorial", 1);
        game.Load("GamePlay");
        game.Click("LevelUpAndPauseCanvas.StartGame");
        Assert.All(game.Find<GameController>().ObsOfTut, o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void The_world_curves_and_the_followers_follow_the_runner()
    {
        Set("Shield", 1);
        StartRun();
        game.Click("CanvasButtons.Shield");
        var curve = game.Find<CurvedShaderScript>();
        WaitUntil(() => curve.Offset.x != 0, 6);
        Ahead(Pool("SlideCoins1"), 30);
        Coins coin = Pool("SlideCoins1").transform.GetChild(0).GetComponent<Coins>();
        WaitUntil(() => coin.curvOffset.x == curve.Offset.x && coin.curvOffset.x != 0, 1);
        Vector3 p = Runner.transform.position;
        Assert.InRange(game.Find<ShadowMover>().transform.position.x, p.x - 1, p.x + 1);
        Assert.InRange(game.Find<ParticleFollow>().transform.position.x, p.x - 1, p.x + 1);

        WaitUntil(() => !Runner.runningMode, 11);
        Ahead(Pool("JumpBlock1"), 10);
        WaitUntil(() => Runner.gameOver, 1);
        float stopped = curve.Offset.x;
        game.Wait(1);
        Assert.Equal(stopped, curve.Offset.x);
        game.Click("RunningC.Restart");
        Assert.Equal(0, curve.Offset.x);
    }

    [Fact]
    public void The_back_key_quits_the_game()
    {
        game.Wait(0.1f);
        Assert.False(game.Quit);
        game.Key("Escape");
        Assert.True(game.Quit);
    }
}
