/*
 * Checks the shop in the running game: the page each button opens, tops shown as owned, priced or
 * a set, buying with gold or getting the tip, bullet ammo on the weapons page and set models
 * hidden near the top of the screen.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void ShopOpensOnItsPageAndReturns()
    {
        // btn_shop opens page 0. After returning, key G proves the menu has control, and btn_pt
        // opens page 1.
        string[] _shows = GameRun.Run("click btn_shop;show;click btn_back;key G;click btn_pt;show").Split("> show");
        Assert.Contains("[ShopPanel] c_shop=0", _shows[1]);
        Assert.Contains("btn_gold.title: 900", _shows[2]);
        Assert.Contains("[ShopPanel] c_shop=1", _shows[2]);
    }

    [Fact]
    public void TopsPageShowsOwnedPricedAndSetEntries()
    {
        string _screen = GameRun.Run("click btn_shop;show", "Data_tuoluo_id2=1;Data_tuoluo_id3=1");
        Assert.Contains("list_tuoluo.0.TL_type url=ui://Main/taozhuang1", _screen);
        Assert.Contains("list_tuoluo.2.icon url=ui://Main/tuoluo1\nlist_tuoluo.2.number: 1\nlist_tuoluo.2.select\n", _screen);
        // Entry 5 is not owned, so it shows its price, 2000, and a black-tinted icon.
        Assert.Contains("5.n5\nlist_tuoluo.5.title: 2000\nlist_tuoluo.5.icon url=ui://Main/tuoluo4 color=#000000\n", _screen);
        // Tops 1-3 owned: set 100 is saved as owned, so a click selects it.
        Assert.Contains("list_tuoluo.0.select", GameRun.Run("click btn_shop;click list_tuoluo.0;show", "Data_tuoluo_id2=1;Data_tuoluo_id3=1"));
    }

    [Fact]
    public void BuyingTakesThePriceOrShowsTheTip()
    {
        // 600 gold buys entry 3 for 500, leaving 100, then selects it and spawns its model. Entry
        // 4 costs 1000, so it fails with the tip.
        string[] _shows = GameRun.Run("click btn_shop;click list_tuoluo.3;show;click list_tuoluo.4;show", "Data_Total_Gold=600").Split("> show");
        Assert.Contains("btn_gold.title: 100\n", _shows[1]);
        Assert.Contains("list_tuoluo.3.icon url=ui://Main/tuoluo2\nlist_tuoluo.3.number: 2\nlist_tuoluo.3.select\n", _shows[1]);
        Assert.Contains("gyro_tuoluo2(Clone)", _shows[1]);
        Assert.Contains("金币不足", _shows[2]);
        Assert.Contains("list_tuoluo.4.title: 1000", _shows[2]);
    }

    [Fact]
    public void WeaponsPageShowsEachBulletsAmmo()
    {
        Assert.Contains("list_wuqi.1.title: 散弹\nlist_wuqi.1.icon url=ui://Main/bullet2\nlist_wuqi.1.number: 9\n", GameRun.Run("click btn_gj;show", "Data_Bullet_id_Number2=9"));
    }

    [Fact]
    public void SetModelIsHiddenNearTheTopOfTheScreen()
    {
        string _screen = GameRun.Run("click btn_shop;show");
        Assert.Contains("list_tuoluo.0.model model=gyro_set1(Clone) hidden", _screen);
        Assert.Contains("list_tuoluo.1.model model=gyro_set2(Clone) shown", _screen);
    }
}
