using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void AnUnsuitableGunShowsTheWarningInsteadOfTheLevels()
    {
        Run("MenuManager PanelSelect GunSlectionPanel", "MenuManager GunSelect 0", "MenuManager Permission");
        var warning = Find<MenuManager>("MenuManager").WarningText;
        Assert.True(warning.enabled);
        Assert.Equal("YOU CAN'T HUNT  BY SHORTGUN", warning.text);
        Assert.False(Shown("LevelSelectionPanel"));
        Assert.True(Shown("GunSlectionPanel"));
        Run("wait 2");
        Assert.False(warning.enabled);

        Run("MenuManager GunSelect 3", "MenuManager Permission");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(warning.enabled);
    }

    [Fact]
    public void TheOrbitCameraStartsFromItsOwnAngles()
    {
        Run("MenuManager PanelSelect GunSlectionPanel");
        var angles = Object("MovingCam").transform.eulerAngles;
        Assert.Equal(20f, angles.x, 2);
        Assert.Equal(30f, angles.y, 2);
    }
}
