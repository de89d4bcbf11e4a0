/*
 * Shows the end-of-level result and pays out gold. OnShown reads success_failed, where 1 means a
 * win, then computes _total_gold from the collected gold and percentage bonuses, fills the
 * next-level unlock area and destroys Gold-tagged objects. btn_get pays _total_gold once, while
 * the Ads_gameover_Reward3 ad event pays it three times. Both paths then run OnBack, which saves
 * the next level on a win and returns to the main UI. OnShown must run before either payout, since
 * it sets _total_gold.
 */
using UnityEngine;
using FairyGUI;
public class GameOverPanel : BasePanel
{
    GTextField txt_defen;
    GTextField txt_jiacheng;
    GTextField txt_xijin;
    GTextField txt_total;
    int _total_gold;
    GButton btn_ads;
    Controller c_type;
    GButton i_tuo;
    public GameOverPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPanel()
    {

        i_tuo = contentPane.GetChild("i_tuo").asButton;
        c_type = contentPane.GetController("c_type");
        contentPane.GetChild("btn_get").onClick.Add(() =>
        {
            OnGetReward(1);
            OnBack();
            // The full-screen video comes only after OnBack and only once openAds_time has passed
            // 120; resetting it to 0 restarts that count.
            if (GameManager.Instance.openAds_time > 120)
            {
                AdsManager.Instance.UI_ShowFullscreenVideo();
                GameManager.Instance.openAds_time = 0;
            }
        });
        contentPane.GetChild("btn_ads").onClick.Add(() =>
        {
            AdsManager.Instance.GameShowReward(AdsEvents.Ads_gameover_Reward3);
        });

        txt_defen = contentPane.GetChild("txt_defen").asTextField;
        txt_jiacheng = contentPane.GetChild("txt_jiacheng").asTextField;
        txt_xijin = contentPane.GetChild("txt_xijin").asTextField;
        txt_total = contentPane.GetChild("txt_total").asTextField;

        Messenger.AddListener(AdsEvents.Ads_gameover_Reward3, OnAdsFinish);
    }
    private void OnAdsFinish()
    {
        OnGetReward(3);
        OnBack();

    }
    protected override void OnShown()
    {
        float _sbilv = 0;
        if (GameManager.Instance.success_failed == 1)
        {
            AdsManager.Instance.OnFinish(GameManager.Instance.game_level);
            contentPane.GetChild("success").visible = true;
            contentPane.GetChild("failed").visible = false;
            contentPane.GetChild("txt_sb").visible = false;
            contentPane.GetChild("txt_sbn").visible = false;

            _sbilv = 0;
        }
        else
        {
            contentPane.GetChild("success").visible = false;
            contentPane.GetChild("failed").visible = true;
            contentPane.GetChild("txt_sb").visible = true;
            contentPane.GetChild("txt_sbn").visible = true;
            // A loss adds -50% to the multiplier in the total below; a win adds nothing.
            _sbilv = -0.5f;
        }

        OnScaleShow();
        txt_defen.text = EnemyPos.Instance.reward_gold.ToString();
        var _tlJC = DataManager.cfg_TuoLuoBase[MyPlayerTuoLuo.Instance.select_tuoluoid].IncomeAdd;
        txt_jiacheng.text = _tlJC * 100 + "%";
        // A positive super_leng, set to 3000 by MainPanel.OnSuperGold, adds 50%.
        float _xijin = GameManager.Instance.super_leng > 0 ? 0.5f : 0;
        txt_xijin.text = _xijin * 100 + "%";

        contentPane.GetChild("txt_sbn").text = _sbilv * 100 + "%";

        // Bonuses add before multiplying, and the int cast drops the fraction: 100 gold with a 0.2
        // IncomeAdd, super_leng active and a loss gives 100 × (1 + 0.2 + 0.5 - 0.5) = 120.
        _total_gold = (int)(EnemyPos.Instance.reward_gold * (1 + _tlJC + _xijin + _sbilv));
        txt_total.text = _total_gold.ToString();

        ShowType();
        //清除屏幕上掉落的金币，以防止不运算导致钱加多了
        GameObject[] _goldObjects = GameObject.FindGameObjectsWithTag("Gold");
        foreach (GameObject _gold in _goldObjects)
        {
            Object.Destroy(_gold);
        }
    }
    void ShowType()
    {
        int _next_level = GameManager.Instance.game_level+1;
        // The unlock area shows only after a win with a next level within cfg_EnemyUnlock.Count.
        // Otherwise controller index 2 shows a random tip, and Random.Range's exclusive int upper
        // bound keeps the index inside Tips_List.
        if (_next_level <= DataManager.cfg_EnemyUnlock.Count &&GameManager.Instance.success_failed==1)
        {
            EnemyUnlock _enemyUnlock = DataManager.cfg_EnemyUnlock[_next_level];
            // A BType of -1 marks a weapon unlock, where LockRate holds the bullet id.
            if (_enemyUnlock.BType == -1)
            {
                c_type.selectedIndex = 1;
                contentPane.GetChild("q_icon").asLoader.url = ResPath.Res_Common + DataManager.cfg_BulletBase[(int)_enemyUnlock.LockRate].Icon;
                contentPane.GetChild("txt_qiang").text = "已解锁" + DataManager.cfg_BulletBase[(int)_enemyUnlock.LockRate].Name+"\n奖励200发子弹";
                // Stores a count of 200 for that bullet id; MainPanel.OnSetHighFire picks the
                // highest id with a positive count.
                PlayerPrefs.SetInt(DataCounts.Data_Bullet_id_Number + (int)_enemyUnlock.LockRate, 200);
                GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.clip_unlock);
            }
            else
            {
                float _fill = i_tuo.GetChild("n1").asImage.fillAmount;
                // A fill at or below 0.1, as left when a LockRate of 1 tweened it to 0, restarts
                // from full so the next tween does not begin from an empty bar.
                if (i_tuo.GetChild("n1").asImage.fillAmount <= 0.1f)
                {
                    i_tuo.GetChild("n1").asImage.fillAmount = 1;
                    _fill = 1;
                }

                c_type.selectedIndex = 0;
                i_tuo.title = DataManager.cfg_EnemyBase[_enemyUnlock.BType].Name + "\n" + _enemyUnlock.LockRate * 100 + "%";
                Color _color;
                ColorUtility.TryParseHtmlString("#" + DataManager.cfg_EnemyBase[_enemyUnlock.BType].Color, out _color);
                i_tuo.GetChild("n0").asImage.color = _color;
                // Tweens n1's fill over 1 second down to 1 - LockRate, so a LockRate of 0.4 ends
                // at 0.6 beside a title of 40%; at 1 or more the bar empties and the unlock clip
                // plays.
                GTween.To(_fill, 1 - _enemyUnlock.LockRate, 1).OnUpdate((tweener) =>
                {
                    i_tuo.GetChild("n1").asImage.fillAmount = tweener.value.x;
                }).OnComplete(() =>
                {
                    if (_enemyUnlock.LockRate >= 1)
                    {
                        GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.clip_unlock);
                    }
                });
            }
        }
        else
        {
            c_type.selectedIndex = 2;
            contentPane.GetChild("txt_tishi").text = DataTips.Tips_List[Random.Range(0, DataTips.Tips_List.Length)];
        }
    }
    void OnGetReward(int _number)
    {
        // Adds _total_gold times 1 or 3 to the stored gold total.
        DataManager.OnChangeTotalGold(_total_gold * _number);
    }
    void OnBack()
    {
        if (GameManager.Instance.success_failed == 1)
        {
            // Only a win advances and saves game_level, so a loss leaves the saved level
            // unchanged.
            GameManager.Instance.game_level++;
            PlayerPrefs.SetInt(DataCounts.Data_Game_Level, GameManager.Instance.game_level);
        }

        _uiManager.MainUIManager();
        MyPlayerTuoLuo.Instance.OnCreatePlayer();
        CameraState.Instance.OnMainCamera();
        AdsManager.Instance.OnDeleteEvents(AdsEvents.Ads_gameover_Reward3, OnAdsFinish);
        AdsManager.Instance.UI_HideBanner();
    }
}
