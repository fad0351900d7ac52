/*
 * Drives one level at a time through the host and checks what the game manager shows, saves and
 * changes: timer, target group, spawn, briefing, HUD, completion, game over, pause, scene changes,
 * equipped weapon and moving scenery. Most tests begin with StartLevel, which selects a level from
 * the menu and waits 0.1 seconds. They then send kills, damage, waits or manager calls through
 * Run, and read results back from named scene objects, PlayerPrefs, statics and captured output.
 * Saved progress is empty at each start, so asserted values are first-run defaults unless a test
 * writes a pref itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Looked up again on each read because Restart, Menu and scene loads replace the scene
    /// objects, so a cached reference could point at an old manager.
    /// </summary>
    static GameManager Manager { get { return Find<GameManager>("GameManager"); } }

    /// <summary>
    /// Throws if no object of that name is in the scene, so a missing label fails the test rather
    /// than comparing against null.
    /// </summary>
    static string Text(string name) { return Find<Text>(name).text; }

    [Fact]
    public void ALevelSetsItsTimerTargetGroupSpawnAndBriefing()
    {
        // Level 4 checks the per-level tables: 80 seconds on the clock, 8 animals, the spider4 and
        // Animal1 to Animal8 groups shown and spider1 and Animal9 hidden.
        StartLevel(4);
        Assert.Equal("jungle", Engine.SceneName);
        // The range allows for the 0.1 seconds StartLevel waits before reading the countdown.
        Assert.InRange(GameManager.Timer, 79.8f, 80f);
        Assert.Equal(8, Manager.TotalAnimal);
        Assert.True(Shown("spider4"));
        Assert.False(Shown("spider1"));
        Assert.True(Shown("Animal8"));
        Assert.False(Shown("Animal9"));
        // The spawn point list is indexed from zero, so level 4 uses entry 3.
        var spawn = Manager.PlayerSpawnpoint[3].transform;
        Assert.Equal(spawn.position, Object("Player").transform.position);
        Assert.Equal(spawn.rotation, Object("Player").transform.rotation);
        Assert.Equal("• Kill 2 Running Crocodile", Text("Description"));
        Assert.Equal("TARGET", Text("TargetDes"));
    }

    [Fact]
    public void OnlyBonusLevel111ChangesTheBriefingHeading()
    {
        // Loads the scene directly with the bonus level number, bypassing the menu, to reach the
        // one briefing that changes the heading.
        LevelSelection.Levelno = 111;
        Application.LoadLevel("jungle");
        Run("wait 0.1");
        Assert.Equal("Bonus Level", Text("TargetDes"));
        Assert.StartsWith("• Shoot multiple objects", Text("Description"));
    }

    [Fact]
    public void TheHudShowsScoreKillsCountdownAndHealth()
    {
        StartLevel(1);
        Run("wait 2");
        // Read after about 2.1 seconds of play: the 0.1 from StartLevel plus this wait.
        Assert.Equal("1 : 7", Text("Timer"));
        Assert.Equal("0 / 3", Text("Kills"));
        Run("Animal1 BodyDeath");
        // A body kill scores 10 and counts toward the 3 kills level 1 needs.
        Assert.Equal("10", Text("Score"));
        Assert.Equal("1 / 3", Text("Kills"));
        Run("Player ApplyDamage 30");
        // 30 damage leaves the slider at 70, so health starts at 100.
        Assert.Equal(70f, Find<Slider>("HealthSlider").value);
    }

    /// <summary>
    /// Kills animals 1 to count with head shots, then waits 1.1 seconds. The completion and
    /// game-over panels are only checked after that much simulated time.
    /// </summary>
    void KillAll(int count)
    {
        for (int k = 1; k <= count; k++) Run("Animal" + k + " HedDeath");
        Run("wait 1.1");
    }

    [Fact]
    public void KillingTheTargetCompletesTheLevelAndUnlocksTheNext()
    {
        StartLevel(1);
        // Two head kills and one body kill meet the level 1 target of 3.
        Run("Animal1 HedDeath", "Animal2 BodyDeath", "Animal3 HedDeath", "wait 1.1");
        Assert.True(Shown("CompletePanel"));
        Assert.False(Shown("GamePanel"));
        Assert.False(Shown("Reviewpanel"));
        Assert.Equal("HEAD SHOTS :            2", Text("CompleteHeadShots"));
        Assert.Equal("BODY SHOTS :            1", Text("CompleteBodyShots"));
        // With a body kill worth 10, the two head kills supply the other 50 of the 60.
        Assert.Equal("YOUR SCORE :            60", Text("CompleteScore"));
        Assert.Equal("LevelCompleteSound", Manager.Audio.lastPlayed.name);
        // Completion stops time only while the game is unrated.
        // TheRatedGameCompletesWithoutStoppingTime covers the other case.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Zebra", PlayerPrefs.GetString("Animal"));
        // The unlock key combines an animal prefix, L and the next level number: Zebra and level 1
        // give ZL2.
        Assert.Equal(1, PlayerPrefs.GetInt("ZL2"));

        // Switching the saved animal before the next completion makes the unlock use the Boar
        // prefix, BORL2.
        PlayerPrefs.SetString("Animal", "Boar");
        Run("GameManager Restart", "wait 0.1");
        KillAll(3);
        Assert.Equal("Boar", PlayerPrefs.GetString("Animal"));
        Assert.Equal(1, PlayerPrefs.GetInt("BORL2"));
    }

    [Fact]
    public void TheLastLevelUnlocksNothing()
    {
        StartLevel(10);
        // Completing level 10 for both animals writes no key for an eleventh level and no key for
        // level 10 itself.
        Run("GameManager OnLevelComplete Zebra", "GameManager OnLevelComplete Boar");
        Assert.False(PlayerPrefs.HasKey("ZL11"));
        Assert.False(PlayerPrefs.HasKey("BORL11"));
        Assert.False(PlayerPrefs.HasKey("ZL10"));
    }

    [Fact]
    public void EvenLevelsAskForAReviewUntilTheGameIsRated()
    {
        StartLevel(2);
        KillAll(4);
        // Level 2 needs 4 kills. An even level with no rating shows the review panel on
        // completion.
        Assert.True(Shown("Reviewpanel"));
        Run("GameManager Rate");
        Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
        // The output is checked for the store link the Rate command opens.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.snipergame", Output.ToString());

        // With rateus now 1, the same even level completes without the review panel.
        Run("GameManager Restart", "wait 0.1");
        KillAll(4);
        Assert.True(Shown("CompletePanel"));
        Assert.False(Shown("Reviewpanel"));
    }

    [Fact]
    public void TheRatedGameCompletesWithoutStoppingTime()
    {
        // isttime is the pref that MenuManager Rate sets, per the menu tests. With it present,
        // completion leaves timeScale at 1.
        PlayerPrefs.SetInt("isttime", 1);
        StartLevel(2);
        KillAll(4);
        Assert.True(Shown("CompletePanel"));
        Assert.False(Shown("Reviewpanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LowHealthEndsTheGame()
    {
        StartLevel(1);
        // 98.5 damage on top of nothing leaves 1.5 health, which ends the game after the 1.1
        // second wait.
        Run("Animal1 BodyDeath", "Player ApplyDamage 98.5", "wait 1.1");
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("GamePanel"));
        Assert.True(GameManager.PlayerDeath);
        // The game-over labels use wider padding than the completion labels. The exact text is
        // asserted, so spacing changes fail here.
        Assert.Equal("BODY SHOTS :                               1", Text("GameOverBodyShots"));
        Assert.Equal("YOUR SCORE :                             10", Text("GameOverScore"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGameEvenWithKillsLeft()
    {
        StartLevel(1);
        // About 69.1 seconds in, level 1 is still running.
        Run("wait 69");
        Assert.True(Shown("GamePanel"));
        // By about 71.6 seconds the countdown has ended the game.
        Run("wait 2.5");
        Assert.True(Shown("GameOverPanel"));
        // Health above 2 shows the game over came from the timer, not from damage.
        Assert.True(Manager.HealthSlider.value > 2);
        // Kills after game over no longer complete the level.
        Run("Animal1 HedDeath", "Animal2 HedDeath", "Animal3 HedDeath", "wait 2");
        Assert.False(Shown("CompletePanel"));
    }

    [Fact]
    public void PauseFreezesTheTimerUntilResume()
    {
        StartLevel(1);
        // Audio starts muted until playD is called.
        Assert.Equal(0f, AudioListener.volume);
        Run("GameManager playD");
        Assert.Equal(1f, AudioListener.volume);
        Run("GameManager GamePanelSelect PausePanel");
        float left = GameManager.Timer;
        Run("wait 3");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Lookpad"));
        // The timer holds its value through 3 seconds of paused waiting.
        Assert.Equal(left, GameManager.Timer);
        Assert.Contains("ad: pause would show", Output.ToString());
        Run("GameManager Resume", "wait 1");
        Assert.True(Shown("GamePanel"));
        Assert.True(Shown("Lookpad"));
        // After Resume, one second of waiting takes about one second off, within 0.1.
        Assert.InRange(GameManager.Timer, left - 1.1f, left - 0.9f);
    }

    [Fact]
    public void RestartMenuAndNextLeaveTheLevel()
    {
        StartLevel(2);
        // Restart reloads the same scene and resets the countdown to level 2's 60 seconds after 5
        // seconds had passed.
        Run("wait 5", "GameManager Restart", "wait 0.1");
        Assert.Equal("Desert", Engine.SceneName);
        Assert.InRange(GameManager.Timer, 59.8f, 60f);

        Run("GameManager Menu", "wait 0.1");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.True(Shown("MenuPanel"));

        StartLevel(1);
        // Next returns to the menu scene with the level selection panel open instead of the main
        // menu panel.
        Run("GameManager Next", "wait 0.1");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(Shown("MenuPanel"));
    }

    [Fact]
    public void TheSavedGunIsEquipped()
    {
        // Gun index 3 from the menu maps to weapon slot 5, the AK47, in the level.
        Run("MenuManager GunSelect 3");
        StartLevel(1);
        var weapons = Find<PlayerWeapons>("Player");
        Assert.Equal(5, weapons.firstWeapon);
        Assert.True(Shown("AK47"));
        Assert.True(weapons.weaponOrder[5].GetComponent<WeaponBehavior>().haveWeapon);
    }

    [Fact]
    public void IndexZeroEquipsTheShortGunAndTheSavedNameComesBeforeTheIndex()
    {
        StartLevel(1);
        var weapons = Find<PlayerWeapons>("Player");
        // With nothing saved, the short gun name is stored and slot 3 is equipped.
        Assert.Equal("SHORTGUN", PlayerPrefs.GetString("GUN"));
        Assert.Equal(3, weapons.firstWeapon);
        Assert.True(weapons.weaponOrder[3].activeSelf);
        Assert.False(weapons.weaponOrder[2].activeSelf);

        // Index 5 is what the menu stores for the sniper. Slot 4 being chosen and slot 7 staying
        // inactive show that the saved name MP5 decides, not the index.
        PlayerPrefs.SetString("GUN", "MP5");
        PlayerPrefs.SetInt("G", 5);
        Run("wait 0.1");
        Assert.Equal(4, weapons.firstWeapon);
        Assert.False(weapons.weaponOrder[7].activeSelf);
    }

    [Fact]
    public void TheTrainShuttlesBetweenItsEnds()
    {
        StartLevel(1);
        var train = Object("train2").transform;
        float x = train.position.x, yaw = train.eulerAngles.y;
        Run("wait 1");
        // Checked to one decimal place: the train moves about 1 unit in x per second and turns as
        // it goes.
        Assert.Equal(x + 1, train.position.x, 1);
        Assert.NotEqual(yaw, train.eulerAngles.y);
        // Placing it at x 18.5 makes it head back toward smaller x.
        train.position = new Vector3(18.5f, 0, 100);
        Run("wait 1");
        Assert.True(train.position.x < 18.5f);
    }

    [Fact]
    public void GizmosMarkSpawnPointsYellowAndWaypointsRed()
    {
        StartLevel(1);
        Run("gizmos");
        // The spawn gizmo's position is fixed in the scene. The waypoint gizmo is compared with
        // W1's actual position formatted the same way.
        Assert.Contains("gizmo sphere yellow at (1.0, 0.0, 0.0) radius 1", Output.ToString());
        Assert.Contains("gizmo sphere red at " + Object("W1").transform.position + " radius 1", Output.ToString());
    }
}
