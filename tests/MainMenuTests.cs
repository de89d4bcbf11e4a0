/*
 * Checks the main menu in the running game: upgrade prices and the ad-only tiers, the saved audio
 * switch and how it gates sounds, the magnet offer, the weapon button, the debug keys, leaving the
 * menu with a tap, the settings panel and the tip box. Each run starts from its own PlayerPrefs,
 * and the output is cut at each "> show".
 */
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void UpgradeChargesThePriceTheButtonShows()
    {
        // One ad upgrade done: the button shows tier 2's price, 200.
        string[] _shows = GameRun.Run("click btn_upgrade;show;click btn_upgrade;show", "Data_Total_Gold=250;Player_Up_ads_number=1").Split("> show");
        Assert.Contains("player_up_number", _shows[0]);
        // 250 − 200 leaves 50 gold, the attack shown rises to 22 and the next price is 300.
        Assert.Contains("btn_gold.title: 50\n", _shows[1]);
        Assert.Contains("    22\nbtn_upgrade\nbtn_upgrade.title: 300\n", _shows[1]);
        Assert.Contains("升级成功", _shows[1]);
        // With 50 gold left, the 300 upgrade is refused and the gold stays at 50.
        Assert.Contains("金币不足", _shows[2]);
        Assert.Contains("btn_gold.title: 50\n", _shows[2]);
    }

    [Fact]
    public void EveryFifthTierIsUpgradedByAd()
    {
        // After four gold upgrades the next tier is ad-only, so the gold button is hidden until
        // btn_ads raises the attack to 80 and the price to 800.
        string[] _shows = GameRun.Run("show;click btn_ads;show", "Player_Up_gold_number=4").Split("> show");
        Assert.DoesNotContain("btn_upgrade", _shows[1]);
        Assert.Contains("    80\nbtn_upgrade\nbtn_upgrade.title: 800\n", _shows[2]);
    }

    [Fact]
    public void AudioStateIsSavedAndGatesSounds()
    {
        // Audio starts saved as off. The first toggle turns music and the upgrade sound on, and
        // the second turns them off again. 900 gold pays for both upgrades.
        string[] _shows = GameRun.Run("show;click btn_audio;click btn_upgrade;show;click btn_audio;click btn_upgrade", "Data_audio_state=0;Data_Total_Gold=900").Split("> show");
        Assert.DoesNotContain("music on", _shows[0]);
        Assert.Contains("btn_audio selected", _shows[1]);
        Assert.Contains("music on", _shows[1]);
        Assert.Contains("sound Sounds/upgrade", _shows[1]);
        Assert.DoesNotContain("sound", _shows[2]);
    }

    [Fact]
    public void MagnetIsFreeOnceThenByAd()
    {
        // At level 2 the first magnet is free; once Data_xijin_number is 1, it goes through the
        // gold ad.
        string _free = GameRun.Run("click btn_xijin;show", "Data_Game_Level=2");
        Assert.Contains("super\n", _free);
        Assert.DoesNotContain("\nbtn_xijin\n", _free);
        Assert.Contains(", citie", _free);
        string _byAd = GameRun.Run("show;click btn_xijin;show", "Data_Game_Level=2;Data_xijin_number=1");
        Assert.Contains("gold_ad", _byAd);
        Assert.Contains("Ads_super_gold", _byAd);
        Assert.Contains(", citie", _byAd);
    }

    [Fact]
    public void WeaponButtonShowsTheHighestBulletWithAmmo()
    {
        // Bullet 3 has ammo, so it outranks bullet 2 and its count, 50, is shown.
        Assert.Contains("btn_gj.icon url=ui://Main/bullet3\nbtn_gj.title: 50\n", GameRun.Run("show", "Data_Bullet_id_Number2=9;Data_Bullet_id_Number3=50"));
    }

    [Fact]
    public void KeysRaiseTheLevelAndAddGold()
    {
        // L raises the level to 2 and G adds 900 gold.
        Assert.Contains("btn_gold.title: 900\ntxt_level: 2\n", GameRun.Run("key L;key G;show"));
    }

    [Fact]
    public void TapOffTheUIStartsPlay()
    {
        string[] _shows = GameRun.Run("tap;show;die;show").Split("> show");
        Assert.DoesNotContain("[MainPanel]", _shows[1]);
        Assert.Contains("[GameFuHuoPanel]", _shows[2]);
    }

    [Fact]
    public void SettingsOpenFromTheMenuAndReturn()
    {
        // Key G works after btn_back, which shows the menu has control again.
        string[] _shows = GameRun.Run("click btn_set;show;click btn_back;key G;show").Split("> show");
        Assert.Contains("[SetPanel] scale=0.5", _shows[1]);
        Assert.DoesNotContain("[SetPanel]", _shows[2]);
        Assert.Contains("btn_gold.title: 900", _shows[2]);
    }

    [Fact]
    public void TipBoxIsGoneAMomentLater()
    {
        // An upgrade with 0 gold fails at the price of 100 and shows the tip, which is gone 2
        // seconds later.
        string[] _shows = GameRun.Run("click btn_upgrade;show;wait 2;show").Split("> show");
        Assert.Contains("[TipBox]", _shows[1]);
        Assert.DoesNotContain("[TipBox]", _shows[2]);
    }
}
