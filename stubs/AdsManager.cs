// Stand-in for the ad and analytics service: every rewarded video completes at once, the rest is logged.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public void GameShowReward(string evt)
    {
        Debug.Log("[ads] rewarded video " + evt);
        Messenger.Broadcast(evt);
    }
    public void OnDeleteEvents(string evt, Callback handler) => Messenger.RemoveListener(evt, handler);
    public void Game_SendTestEvent(string evt, string value) => Debug.Log("[analytics] " + evt + " " + value);
    public void OnFinish(int level) => Debug.Log("[analytics] finish level " + level);
    public void OnFailed(int level) => Debug.Log("[analytics] failed level " + level);
    public void UI_ShowFullscreenVideo() => Debug.Log("[ads] fullscreen video");
    public void UI_HideBanner() => Debug.Log("[ads] hide banner");
}
