using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressTests
{
    public ProgressTests()
    {
        Engine.PlayerPrefsFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hunting-tests-prefs.txt");
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void CompletingAZebraLevelUnlocksTheNextButNotPastTen()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        LevelSelection.Levelno = 10;
        manager.OnLevelComplete("Zebra");
        Assert.False(PlayerPrefs.HasKey("ZL11"));
        Assert.False(PlayerPrefs.HasKey("ZL10"));
        LevelSelection.Levelno = 1;
        manager.OnLevelComplete("Zebra");
        Assert.Equal(1, PlayerPrefs.GetInt("ZL2"));
    }
}
