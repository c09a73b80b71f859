// Stand-in for the game's rewarded-video ad service (VideoMaster, global namespace). No ad network
// here: an ad is never ready, so nothing is ever granted for watching one.
public class VideoMaster
{
    public static readonly VideoMaster instance = new VideoMaster();

    public bool isAdReady(string placement) { return false; }

    // Plays an interstitial and calls onClosed when it closes. No ad network: nothing plays and
    // onClosed is never called (isAdReady is never true, so the game never gets here).
    public void ShowInterstitial(string placement, System.Action onClosed) { }

    // Plays a rewarded video and calls onRewarded once it was watched. No ad network: nothing plays
    // and onRewarded is never called.
    public void ShowRewardedVideo(string placement, System.Action onRewarded) { }
}
