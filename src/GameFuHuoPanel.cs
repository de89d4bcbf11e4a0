/*
 * Runs the revive offer after the player dies. Each showing restarts a 6-second countdown, and the
 * revive button asks AdsManager for a rewarded ad under Ads_Rebirth. When that event arrives
 * through Messenger, OnFinishAds closes the panel and revives the player. If the countdown drops
 * below zero or btn_reset is pressed, GameFail records a loss and opens GameOverPanel. The
 * listener added in OnInitPanel is removed in OnHide.
 */
using UnityEngine;
using FairyGUI;
public class GameFuHuoPanel : BasePanel
{
    GButton btn_fuhuo;
    GTextField txt_time;
    public GameFuHuoPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPanel()
    {
        Messenger.AddListener(AdsEvents.Ads_Rebirth, OnFinishAds);
        txt_time = contentPane.GetChild("txt_time").asTextField;
        btn_fuhuo = contentPane.GetChild("btn_fuhuo").asButton;
        btn_fuhuo.onClick.Add(() =>
        {
            AdsManager.Instance.GameShowReward(AdsEvents.Ads_Rebirth);
        });

        contentPane.GetChild("btn_reset").onClick.Add(() =>
        {
            GameFail();
        });
    }
    private void OnFinishAds()
    {
        Debug.Log("复活了 ");
        ToCloseSelfUI();
        // Stops the countdown in OnUpdate so it cannot also trigger GameFail after the revive.
        isadsShow = true;
        MyPlayerTuoLuo.Instance.isDie = false;
        MyPlayerTuoLuo.Instance.wudi_time = 3.1f;
        AdsManager.Instance.Game_SendTestEvent(UMevt.game_rebirth_number, "fuhuo");
    }
    public float fuhuo_time;
    bool isadsShow;
    protected override void OnShown()
    {
        isadsShow = false;
        fuhuo_time = 6;
    }
    protected override void OnUpdate()
    {
        if (!isadsShow)
        {
            fuhuo_time -= Time.deltaTime;
            // The cast truncates toward zero, so 5.9 shows "5s", and a value such as -0.3 on the
            // failing frame still shows "0s".
            txt_time.text = ((int)fuhuo_time) + "s";
            if (fuhuo_time < 0)
            {
                // Set before GameFail so the failure runs only once even though OnUpdate keeps
                // being called.
                isadsShow = true;
                GameFail();
            }
        }
    }
    void GameFail()
    {
        // GameOverPanel.OnShown reads 0 here to show the failed state and apply its -50% gold
        // rate.
        GameManager.Instance.success_failed = 0;
        ToCloseSelfUI();
        MyPlayerTuoLuo.Instance.isBattle = false;
        AdsManager.Instance.OnFailed(GameManager.Instance.game_level);
        // Scales the collected gold by the level's Enymy_Gold, e.g. 20 × 3 gives 60, before
        // GameOverPanel shows it.
        EnemyPos.Instance.reward_gold = DataManager.cfg_LevelBase[GameManager.Instance.game_level].Enymy_Gold * EnemyPos.Instance.reward_gold;
        ToOtherPanel(UIPanelType.GameOverPanel, false, true);
    }
    protected override void OnHide()
    {
        AdsManager.Instance.OnDeleteEvents(AdsEvents.Ads_Rebirth, OnFinishAds);
    }
}
