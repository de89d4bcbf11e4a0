/*
 * Checks the main menu after launch: a fresh save starts at level 1 with 0 gold, attack 10 and a
 * 100 upgrade, with no magnet or weapon buttons, and saved gold and level show again after a
 * restart.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunOpensTheMainMenuAtLevelOne()
    {
        string _screen = GameRun.Run("show");
        Assert.Contains("[MainPanel]\nbtn_gold\nbtn_gold.title: 0\ntxt_level: 1\n", _screen);
        Assert.Contains("txt_attack: 攻击力：    10\nbtn_upgrade\nbtn_upgrade.title: 100\n", _screen);
        Assert.DoesNotContain("btn_xijin", _screen);
        Assert.DoesNotContain("btn_gj", _screen);
    }

    [Fact]
    public void SavedGoldAndLevelShowAfterARestart()
    {
        string _screen = GameRun.Run("show", "Data_Total_Gold=500;Data_Game_Level=3");
        Assert.Contains("btn_gold.title: 500\ntxt_level: 3\n", _screen);
        Assert.Contains("btn_xijin.icon url=ui://Main/gold_free", _screen);
    }
}
