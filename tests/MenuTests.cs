/*
 * Drives the menu scene through MenuManager commands and checks panel switching, gun selection and
 * its saved prefs, hunting permission, scrollbars, level unlocking, loading, sounds, store links
 * and analytics output. Each test starts from a fresh host with empty prefs. Host.Start is called
 * again where a test needs the menu rebuilt from prefs it has just written. Results are read from
 * named scene objects, the menu's audio source, PlayerPrefs, statics and captured console output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void AnUnsuitableGunShowsTheWarningInsteadOfTheLevels()
    {
        // Gun 0 with the default animal is refused. Permission shows the warning and stays on the
        // gun panel instead of opening level selection.
        Run("MenuManager PanelSelect GunSlectionPanel", "MenuManager GunSelect 0", "MenuManager Permission");
        var warning = Find<MenuManager>("MenuManager").WarningText;
        Assert.True(warning.enabled);
        Assert.Equal("YOU CAN'T HUNT  BY SHORTGUN", warning.text);
        Assert.False(Shown("LevelSelectionPanel"));
        Assert.True(Shown("GunSlectionPanel"));
        // The warning hides itself after two seconds.
        Run("wait 2");
        Assert.False(warning.enabled);

        // A permitted gun opens level selection and leaves the warning off.
        Run("MenuManager GunSelect 3", "MenuManager Permission");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(warning.enabled);
    }

    [Fact]
    public void TheOrbitCameraStartsFromItsOwnAngles()
    {
        Run("MenuManager PanelSelect GunSlectionPanel");
        var angles = Object("MovingCam").transform.eulerAngles;
        // The orbit camera keeps the pitch and yaw set on its own transform, checked to two
        // decimals.
        Assert.Equal(20f, angles.x, 2);
        Assert.Equal(30f, angles.y, 2);
        // Holding a large negative Mouse Y for two seconds ends at exactly 80 degrees pitch.
        Run("axis Mouse Y -100", "wait 2");
        Assert.Equal(80f, Object("MovingCam").transform.eulerAngles.x, 2);
    }

    [Fact]
    public void OnePanelShowsAtATimeAndEscapeOpensTheExitPanel()
    {
        Assert.True(Shown("MenuPanel"));
        // An unknown panel name changes nothing, so Settingpanel stays the one shown.
        Run("MenuManager PanelSelect Settingpanel", "MenuManager PanelSelect NoSuchPanel");
        Assert.True(Shown("Settingpanel"));
        Assert.False(Shown("MenuPanel"));
        // Escape replaces whatever panel is open with the exit panel.
        Run("key Escape");
        Assert.True(Shown("ExitPanel"));
        Assert.False(Shown("Settingpanel"));
        // Declining the exit returns to the main menu panel, not to the panel open before Escape.
        Run("MenuManager no");
        Assert.True(Shown("MenuPanel"));
        Assert.False(Shown("ExitPanel"));
    }

    [Fact]
    public void ButtonsPlayTheirSounds()
    {
        var audio = Find<AudioSource>("MenuManager");
        Run("MenuManager ButtonNextSound");
        Assert.Equal("ButtonPress", audio.lastPlayed.name);
        Run("MenuManager ButtonBackSound");
        Assert.Equal("BackPress", audio.lastPlayed.name);
        Run("MenuManager SlideButtonSound");
        Assert.Equal("SlideSound", audio.lastPlayed.name);
    }

    [Fact]
    public void StoreLinksOpenAndExitQuits()
    {
        // QuitRequested is reset here because Play's constructor does not clear it.
        Engine.QuitRequested = false;
        Run("MenuManager MoreGames", "MenuManager Rate");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Output.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.huntinggame", Output.ToString());
        // Rating from the menu stores isttime, which the level reads to complete without stopping
        // time.
        Assert.Equal(1, PlayerPrefs.GetInt("isttime"));
        Run("MenuManager Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PickingAGunShowsItsModelAndBarsAndSavesIt()
    {
        Run("MenuManager PanelSelect GunSlectionPanel", "MenuManager GunSelect 5");
        Assert.True(Shown("Sniper"));
        Assert.False(Shown("ShortGun"));
        // The sniper fills the damage bar to 0.9 and the range bar to 1.
        Assert.Equal(0.9f, Find<Image>("Damage").fillAmount);
        Assert.Equal(1f, Find<Image>("Range").fillAmount);
        Assert.Equal("selected", Find<Image>("SniperButton").sprite.name);
        Assert.Equal("unselected", Find<Image>("ShortGunButton").sprite.name);
        Assert.Equal("SNIPER", PlayerPrefs.GetString("GUN"));
        Assert.Equal(5, PlayerPrefs.GetInt("G"));

        // An index with no known gun leaves the shown model and the saved index 5 in place.
        Run("MenuManager GunSelect 7");
        Assert.True(Shown("Sniper"));
        Assert.Equal(5, PlayerPrefs.GetInt("G"));
    }

    [Fact]
    public void TheFirstStartShowsTheShortGunAndLaterStartsTheSavedOne()
    {
        var guns = Find<GunSelection>("MenuManager");
        Assert.True(guns.ShortGun.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayCount"));
        // A default of -1 means the 0 proves the key was written on first start, not merely
        // absent.
        Assert.Equal(0, PlayerPrefs.GetInt("rateus", -1));

        Run("MenuManager GunSelect 4");
        // Restarting the host rebuilds the menu from the gun index 4 just saved.
        Host.Start();
        guns = Find<GunSelection>("MenuManager");
        Assert.True(guns.M4.activeSelf);
        Assert.False(guns.ShortGun.activeSelf);
        // The M4 sets the range bar to 0.8 on startup.
        Assert.Equal(0.8f, guns.Range.fillAmount);
    }

    [Fact]
    public void ScrollArrowsHideAtTheEndsAndTheGunSways()
    {
        Run("MenuManager PanelSelect GunSlectionPanel");
        // At the start of the weapon list only the Next arrow is shown.
        Assert.False(Shown("Previous"));
        Assert.True(Shown("Next"));
        Run("MenuManager WeaponScrolButton Next");
        Assert.True(Shown("Previous"));
        Assert.True(Shown("Next"));
        // Four Next steps reach the end, value 1, where Next hides.
        Run("MenuManager WeaponScrolButton Next", "MenuManager WeaponScrolButton Next", "MenuManager WeaponScrolButton Next");
        Assert.Equal(1f, Find<Scrollbar>("WeaponScrollbar").value);
        Assert.True(Shown("Previous"));
        Assert.False(Shown("Next"));

        Run("MenuManager GunSwaySound");
        Assert.Equal("GunSway", Find<AudioSource>("MenuManager").lastPlayed.name);
    }

    [Fact]
    public void OnlyZebraAndStagSuitTheShortGunAndTheBow()
    {
        Run("MenuManager GunSelect 6");
        // With no animal saved, index 6 is forbidden while index 1 is allowed.
        Assert.True(MenuManager.Forbidden);
        Run("MenuManager GunSelect 1");
        Assert.False(MenuManager.Forbidden);
        // With Stag saved, index 6 becomes allowed.
        PlayerPrefs.SetString("Animal", "Stag");
        Run("MenuManager GunSelect 6");
        Assert.False(MenuManager.Forbidden);
        PlayerPrefs.SetString("Animal", "Bear");
        // With Bear saved, index 0 is forbidden and index 2 is allowed.
        Run("MenuManager GunSelect 0");
        Assert.True(MenuManager.Forbidden);
        Run("MenuManager GunSelect 2");
        Assert.False(MenuManager.Forbidden);
    }

    [Fact]
    public void GoForHuntLoadsTheJungle()
    {
        Run("MenuManager GoForHunt");
        Assert.Equal("jungle", Engine.SceneName);
    }

    [Fact]
    public void TheAnimalScrollbarStepsAndStopsAtItsEnd()
    {
        Run("MenuManager PanelSelect AnimalSelectionPanel");
        Assert.True(Shown("AnimalScrollbar"));
        Assert.False(Shown("MenuPanel"));
        for (int i = 0; i < 5; i++) Run("MenuManager animalSlider Next");
        Assert.Equal(1f, Find<Scrollbar>("AnimalScrollbar").value);
        Run("MenuManager animalSlider Previous");
        // Stepping back once from 1 gives 0.772, a step of 0.228. Five Next steps reach 1.
        Assert.Equal(0.772f, Find<Scrollbar>("AnimalScrollbar").value, 3);
    }

    [Fact]
    public void SavedProgressUnlocksLevelButtonsAndOneAnimalPanelShows()
    {
        PlayerPrefs.SetInt("ZL3", 1);
        PlayerPrefs.SetInt("ZL10", 1);
        // The host is restarted so the level buttons read the unlock keys written above.
        Host.Start();
        Run("MenuManager PanelSelect LevelSelectionPanel");
        Assert.True(Find<Button>("ZebraLevel3").interactable);
        Assert.False(Shown("ZebraLock3"));
        Assert.True(Find<Button>("ZebraLevel10").interactable);
        // Unlocks are per key, not cumulative: level 2 stays locked even though levels 3 and 10
        // are open.
        Assert.False(Find<Button>("ZebraLevel2").interactable);
        Assert.True(Shown("ZebraLock2"));

        // Choosing an animal shows only that animal's level group.
        Run("MenuManager BoarLevelSelection");
        Assert.True(Shown("BoarLevels"));
        Assert.False(Shown("ZebraLevels"));
        Run("MenuManager LionLevelSelection");
        Assert.False(Shown("BoarLevels"));
    }

    [Fact]
    public void SelectingALevelShowsLoadingAndLoadsItsScene()
    {
        // Level 11 shows the loading panel but loads nothing: the level number stays 0 and the
        // scene stays Menu.
        Run("MenuManager SelectLevel 11");
        Assert.True(Shown("LoadingPanel"));
        Assert.Equal(0, LevelSelection.Levelno);
        Assert.Equal("Menu", Engine.SceneName);

        // Level 2 sets the static level number and loads the Desert scene.
        Run("MenuManager SelectLevel 2");
        Assert.Equal(2, LevelSelection.Levelno);
        Assert.Equal("Desert", Engine.SceneName);
    }

    [Fact]
    public void TheLoadingTextTypesOneLetterEachHalfSecond()
    {
        Run("MenuManager PanelSelect LoadingPanel");
        var text = Find<Text>("LoadingText");
        Assert.Equal("L", text.text);
        Run("wait 1.1");
        // One letter is added every half second: "L" at once, "LO" at 0.5 and "LOA" at 1.0, so 1.1
        // seconds shows three.
        Assert.Equal("LOA", text.text);
        Run("wait 4");
        // The ten characters are complete after 4.5 seconds, within the 5.1 seconds waited.
        Assert.Equal("LOADING...", text.text);
    }

    [Fact]
    public void AnalyticsAndAdsReportWhatTheGameAsks()
    {
        // Choosing a gun, entering level 1 and leaving it makes the game write each analytics and
        // ad line to the console, which the test captures.
        Run("MenuManager GunSelect 3", "MenuManager SelectLevel 1", "GameManager Menu");
        string said = Output.ToString();
        Assert.Contains("analytics event: User Start Playing the Game!!", said);
        Assert.Contains("analytics screen: Main Menu", said);
        Assert.Contains("analytics screen: AK47", said);
        Assert.Contains("ad: interstitial would show", said);
        Assert.Contains("analytics screen: LevelNo1of", said);
        Assert.Contains("ad: level complete would show", said);
    }
}
