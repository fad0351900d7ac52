// Stand-in for the game's ads plug-in: its instance always exists and hands each ad to the ads SDK
// stand-in, which prints it (there is no ad service).
using UnityEngine.Advertisements;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void LevelPauseddd() { Advertisement.Show("pause"); }
    public void LevelCompleteee() { Advertisement.Show("level complete"); }
    public void ShowInterstitial() { Advertisement.Show("interstitial"); }
}
