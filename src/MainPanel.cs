/*
 * Drives the home screen between levels. It shows gold, level, attack and weapon state read from
 * PlayerPrefs and DataManager config. It sells attack upgrades for gold, with every fifth tier
 * gated behind a rewarded ad, and it also grants the super gold effect, toggles audio and opens
 * the shop or settings panels. Ad results come back as Messenger events whose listeners are added
 * in OnInitPanel and removed in OnHide. OnUpdate polls input every frame, so a press that starts
 * off the UI switches to the game UI.
 */
using UnityEngine;
using FairyGUI;
using System.Numerics;
using DG.Tweening;
public class MainPanel : BasePanel
{
    public static MainPanel Instance;
    GButton btn_gold;
    GButton btn_gj;
    GButton btn_audio;
    GButton btn_xijin;
    bool isChangAn;
    float _clickTime;
    bool isEnterGame;
    GTextField txt_attack;
    GButton btn_upgrade;
    GButton btn_ads;
    /// <summary>
    /// Set before opening ShopPanel: 0 from btn_shop, 1 from btn_gj and btn_pt.
    /// </summary>
    public int shop_type;
    GImage super;
    public MainPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
        Instance = this;
    }

    protected override void OnInitPanel()
    {
        super = contentPane.GetChild("super").asImage;
        btn_audio = contentPane.GetChild("btn_audio").asButton;
        btn_upgrade = contentPane.GetChild("btn_upgrade").asButton;
        btn_ads = contentPane.GetChild("btn_ads").asButton;
        txt_attack = contentPane.GetChild("txt_attack").asTextField;
        btn_xijin = contentPane.GetChild("btn_xijin").asButton;
        btn_gold = contentPane.GetChild("btn_gold").asButton;
        btn_gj = contentPane.GetChild("btn_gj").asButton;
        contentPane.GetChild("btn_shop").onClick.Add(() =>
        {
            shop_type = 0;
            ToOtherPanel(UIPanelType.ShopPanel, false, true);
        });
        btn_gj.onClick.Add(() =>
        {
            shop_type = 1;
            ToOtherPanel(UIPanelType.ShopPanel, false, true);
        });
        contentPane.GetChild("btn_pt").onClick.Add(() =>
        {
            shop_type = 1;
            ToOtherPanel(UIPanelType.ShopPanel, false, true);
        });
        contentPane.GetChild("btn_set").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.SetPanel, false, true);
        });
        contentPane.GetChild("btn_start").onClick.Add(() =>
        {
        });

        Messenger.AddListener(DataEvents.Evt_refresh_gold, OnRefreshData);
        btn_upgrade.onClick.Add(() =>
        {
            int _attack_up_number = PlayerPrefs.GetInt(DataCounts.Player_Up_gold_number);
            // The price btn_upgrade shows: that of the tier after ads + gold upgrades.
            int _price = DataManager.cfg_AttackUp[PlayerPrefs.GetInt(DataCounts.Player_Up_ads_number) + _attack_up_number + 1].Gold;
            // OnChangeTotalGold(0) changes nothing and returns the current total, which is
            // compared with the price.
            if (DataManager.OnChangeTotalGold(0) >= _price)
            {
                GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.clip_upgrade);
                // Recording the tier before deducting and refreshing lets OnBattleUpgrade pick the
                // next button; buying from tier 3 stores tier 4, and since 4 + 1 is divisible by
                // 5, the refresh shows btn_ads.
                PlayerPrefs.SetInt(DataCounts.Player_Up_gold_number, _attack_up_number + 1);
                DataManager.OnChangeTotalGold(-_price);
                OnSendTipBoxUI("升级成功");
                AdsManager.Instance.Game_SendTestEvent(UMevt.player_up_number, "up");
                OnRefreshData();
            }
            else
            {
                OnSendTipBoxUI("金币不足");
            }
        });
        Messenger.AddListener(AdsEvents.Ads_up_ads, OnAdsUpFinish);
        btn_ads.onClick.Add(() =>
        {
            GameManager.Instance.audioSourceManager.OnPlayClip(ResPath.clip_upgrade);
            AdsManager.Instance.GameShowReward(AdsEvents.Ads_up_ads);
        });
        btn_audio.onChanged.Add(() =>
        {
            Debug.Log("btn_audio= " + btn_audio.selected);
            // The stored state is 0 when btn_audio is selected and 1 otherwise, and
            // OnChangeAudioVibrate turns that back into stopping or playing audio.
            PlayerPrefs.SetInt(DataCounts.Data_audio_state, btn_audio.selected == true ? 0 : 1);
            OnChangeAudioVibrate();
        });
        Messenger.AddListener(AdsEvents.Ads_super_gold, OnSuperGold);
        btn_xijin.onClick.Add(() =>
        {
            // A missing key reads as 0, so the first use is free and later uses need the
            // Ads_super_gold rewarded ad, whose event calls OnSuperGold.
            if (PlayerPrefs.GetInt(DataCounts.Data_xijin_number) == 0)
            {
                OnSuperGold();
            }
            else
            {
                AdsManager.Instance.GameShowReward(AdsEvents.Ads_super_gold);
            }
        });
    }
    private void OnSuperGold()
    {
        super.visible = true;
        btn_xijin.visible = false;
        MyPlayerTuoLuo.Instance.PlayerTuoLuo.OnShowCitie(true);
        // GameOverPanel adds a 50% gold bonus while super_leng is positive.
        GameManager.Instance.super_leng = 3000;
        int _xijinNumber = PlayerPrefs.GetInt(DataCounts.Data_xijin_number);
        PlayerPrefs.SetInt(DataCounts.Data_xijin_number, _xijinNumber + 1);
    }
    void OnAdsUpFinish()
    {
        AdsManager.Instance.Game_SendTestEvent(UMevt.player_up_number, "up");
        int _attack_ads = PlayerPrefs.GetInt(DataCounts.Player_Up_ads_number);
        PlayerPrefs.SetInt(DataCounts.Player_Up_ads_number, _attack_ads + 1);
        OnRefreshData();
    }
    void OnChangeAudioVibrate()
    {
        // Only a stored 1 plays audio; 0, including a key never set, stops it and selects
        // btn_audio.
        if (PlayerPrefs.GetInt(DataCounts.Data_audio_state) == 1)
        {
            btn_audio.selected = false;
            GameManager.Instance.audioSourceManager.PlayAudio();
        }
        else
        {
            btn_audio.selected = true;
            GameManager.Instance.audioSourceManager.StopAudio();
        }

    }
    protected override void OnShown()
    {
        isChangAn = false;
        _clickTime = 0;
        isEnterGame = false;
        super.visible = false;
        OnChangeAudioVibrate();
        OnRefreshData();
        // btn_xijin is offered only after level 1, with its icon chosen by the same use count its
        // click checks.
        if (GameManager.Instance.game_level > 1 )
        {
            if (PlayerPrefs.GetInt(DataCounts.Data_xijin_number) == 0)
            {
                btn_xijin.icon = ResPath.Res_Common + "gold_free";
            }
            else
            {
                btn_xijin.icon = ResPath.Res_Common + "gold_ad";
            }
        }
        else
        {
            btn_xijin.visible = false;
        }
    }
    public void OnRefreshData()
    {
        btn_gold.title = DataManager.OnChangeTotalGold(0).ToString();
        contentPane.GetChild("txt_level").text = "" + GameManager.Instance.game_level;
        OnSetHighFire();
        OnBattleUpgrade();
        // OnBattleUpgrade runs now and again 0.2 seconds later through GTween.DelayedCall.
        GTween.DelayedCall(0.2f).OnComplete(() =>
        {
            OnBattleUpgrade();
        });
    }
    void OnSetHighFire()
    {
        int _bulletNumber = 0;
        int _bulletID = 1;
        // Scans bullet ids from 5 down to 1 and keeps the first with a positive stored count, e.g.
        // 200 for id 3 and 0 for ids 4 and 5 selects id 3; with none, id 1 and a count of 0
        // remain.
        for (int i = 5; i >= 1; i--)
        {
            if (PlayerPrefs.GetInt(DataCounts.Data_Bullet_id_Number + i) > 0)
            {
                _bulletID = i;
                _bulletNumber = PlayerPrefs.GetInt(DataCounts.Data_Bullet_id_Number + i);
                break;
            }
        }
        GameManager.Instance.select_wuqi_id = _bulletID;
        // Only a weapon above id 1 gets btn_gj, titled with its stored count.
        if (_bulletID > 1)
        {
            btn_gj.icon = ResPath.Res_Common + DataManager.cfg_BulletBase[_bulletID].Icon;
            btn_gj.title = _bulletNumber.ToString();
            btn_gj.visible = true;
        }
        else
        {
            btn_gj.visible = false;
        }

    }
    protected override void OnUpdate()
    {
        // L raises and saves the level by one, and G adds 900 gold, on each frame the key goes
        // down.
        if (Input.GetKeyDown(KeyCode.L))
        {
            GameManager.Instance.game_level++;
            PlayerPrefs.SetInt(DataCounts.Data_Game_Level, GameManager.Instance.game_level);
            OnRefreshData();
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            DataManager.OnChangeTotalGold(900);
        }
        OnEnterGame();
    }
    void OnEnterGame()
    {
        // Entering the game happens when the press starts off the UI. The hold branch only runs
        // while isChangAn is already set, which also sets isEnterGame, so the timer path does not
        // run again in practice.
        if (Input.GetMouseButton(0))
        {
            if (!isEnterGame)
            {
                if (!isChangAn)
                {
                    // Stage.isTouchOnUI keeps presses on buttons from starting the game.
                    if (!Stage.isTouchOnUI)
                    {
                        isChangAn = true;
                        isEnterGame = true;
                        GameManager.Instance.currentUiManager.GameUIManager();
                    }
                }
                if (isChangAn)
                {
                    _clickTime += Time.deltaTime;
                    if (_clickTime >= 0.25f)
                    {
                        isEnterGame = true;
                        GameManager.Instance.currentUiManager.GameUIManager();
                    }
                }
            }
        }
        // Releasing resets all three flags so the next press can enter the game again.
        if (Input.GetMouseButtonUp(0))
        {
            isChangAn = false;
            _clickTime = 0;
            isEnterGame = false;
        }
    }
    void OnBattleUpgrade()
    {
        if (btn_upgrade != null)
        {
            // The tier counts both kinds of upgrade; cfg_AttackUp is indexed by it for the current
            // attack and by tier + 1 for the next price.
            int _attack_tier = PlayerPrefs.GetInt(DataCounts.Player_Up_ads_number) + PlayerPrefs.GetInt(DataCounts.Player_Up_gold_number);
            txt_attack.text = "攻击力：    " + DataManager.cfg_AttackUp[_attack_tier].Attack;
            Debug.Log("<color=red>  ads =   </color>" + PlayerPrefs.GetInt(DataCounts.Player_Up_ads_number) + " gold = " + PlayerPrefs.GetInt(DataCounts.Player_Up_gold_number));
            // Tiers 4, 9, 14 and so on are followed by an ad-only upgrade: ads 0 and gold 4 give
            // tier 4, and 5 % 5 == 0, so btn_ads replaces btn_upgrade.
            if ((_attack_tier + 1) % 5 == 0)
            {
                btn_ads.visible = true;
                btn_upgrade.visible = false;
            }
            else
            {
                btn_upgrade.visible = true;
                btn_ads.visible = false;
                btn_upgrade.title = DataManager.cfg_AttackUp[_attack_tier + 1].Gold.ToString();
                // play_attack is half the converted config attack, with BigInteger division
                // dropping the remainder (7 gives 3); it is set only in this branch, so on ad
                // tiers it keeps its earlier value.
                BigInteger _att = MathChange.GetChangeNumber(DataManager.cfg_AttackUp[_attack_tier].Attack);
                GameManager.Instance.play_attack =_att / 2;
                // The red marker shows when the current gold covers the next tier's price.
                btn_upgrade.GetChild("red").visible = DataManager.cfg_AttackUp[_attack_tier + 1].Gold <= DataManager.OnChangeTotalGold(0);
            }
        }
    }
    protected override void OnHide()
    {
        AdsManager.Instance.OnDeleteEvents(DataEvents.Evt_refresh_gold, OnRefreshData);
        AdsManager.Instance.OnDeleteEvents(AdsEvents.Ads_up_ads, OnAdsUpFinish);
        AdsManager.Instance.OnDeleteEvents(AdsEvents.Ads_super_gold, OnSuperGold);
        isChangAn = false;
        _clickTime = 0;
        isEnterGame = false;
    }
}
