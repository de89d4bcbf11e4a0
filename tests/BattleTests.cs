/*
 * Drives the built game through GameRun with scripted commands and checks what it prints about the
 * battle flow: death and the revive prompt, revive protection, failing by timeout or reset, wins
 * and their unlock screens, the reward summary and claiming. Each run starts in a fresh folder, so
 * saved state comes only from the PlayerPrefs string passed in. Output is split on "> show", so
 * element 0 holds what was printed before the first show and element n what followed the nth.
 */
using Xunit;

public class BattleTests
{
    [Fact]
    public void DeathInBattleOpensTheRevivePrompt()
    {
        // The first die comes before any tap, so it must not open the prompt; after the tap, the
        // second die must open it with the timer at 5s.
        string[] _shows = GameRun.Run("die;show;tap;die;show").Split("> show");
        Assert.DoesNotContain("[GameFuHuoPanel]", _shows[1]);
        Assert.Contains("[GameFuHuoPanel]\ntxt_time: 5s", _shows[2]);
    }

    [Fact]
    public void ReviveGivesThreeSecondsWithoutDeath()
    {
        // Dying right after the revive must not reopen the prompt, but dying 3.2 seconds later
        // must, so the protection ends somewhere between those two times.
        string[] _shows = GameRun.Run("tap;die;click btn_fuhuo;die;show;wait 3.2;die;show").Split("> show");
        Assert.Contains("game_rebirth_number", _shows[0]);
        Assert.DoesNotContain("[GameFuHuoPanel]", _shows[1]);
        Assert.Contains("[GameFuHuoPanel]\ntxt_time: 5s", _shows[2]);
    }

    [Fact]
    public void TimeoutOrResetFailsTheLevelAtHalfReward()
    {
        // Both endings must lead to the same failure: waiting past the 5s timer, or pressing
        // reset.
        foreach (string _end in new[] { "wait 6.1", "click btn_reset" })
        {
            // Picking up 10 gold scores 20, and failing halves it: 20 × 50% = 10. After the claim,
            // a new tap and death must show the prompt again, which proves play can start again.
            string _screen = GameRun.Run("tap;gold 10;die;" + _end + ";show;click btn_get;tap;die;show");
            Assert.Contains("[GameFuHuoPanel]", _screen.Split("> show")[2]);
            Assert.Contains("failed level 1", _screen);
            Assert.Contains("[GameOverPanel] c_type=2", _screen);
            Assert.Contains("failed\ntxt_defen: 20\n", _screen);
            Assert.Contains("txt_sbn: -50%\ntxt_total: 10\n", _screen);
        }
    }

    [Fact]
    public void WinShowsTheNextLevelsUnlock()
    {
        string _enemy = GameRun.Run("tap;gold 10;win;win;wait 1;show");
        Assert.Contains("finish level 1", _enemy);
        Assert.Contains("[GameOverPanel] c_type=0", _enemy);
        Assert.Contains("success\n", _enemy);
        // At level 1 the win screen previews the next top at half progress.
        Assert.Contains("i_tuo.n0 color=#E83C3C\ni_tuo.n1 fill=0.5\ni_tuo.title: 红陀螺\\n50%", _enemy);
        Assert.DoesNotContain("unlock", _enemy);
        // A win plays the unlock sound at level 2 but not at level 1.
        Assert.Contains("sound Sounds/unlock", GameRun.Run("tap;win;wait 1", "Data_Game_Level=2"));
        // At level 3 the win unlocks a weapon, and after the claim its button shows 200.
        string _weapon = GameRun.Run("tap;win;show;click btn_get;show", "Data_Game_Level=3");
        Assert.Contains("[GameOverPanel] c_type=1", _weapon);
        Assert.Contains("q_icon url=ui://Main/bullet2\ntxt_qiang: 已解锁散弹", _weapon);
        Assert.Contains("btn_gj.title: 200", _weapon);
        Assert.Contains("[GameOverPanel] c_type=2", GameRun.Run("tap;win;show", "Data_Game_Level=9"));
    }

    [Fact]
    public void SummaryAddsTheTopsAndTheMagnetsBonus()
    {
        // Worked: 50 gold scores 100. The owned top adds 10% and the magnet adds 50%, so 100 × (1
        // + 0.1 + 0.5) = 160.
        string _screen = GameRun.Run("click btn_xijin;tap;gold 50;win;show", "Data_Game_Level=2;Data_select_tuoluo=2;Data_tuoluo_id2=1");
        Assert.Contains("txt_defen: 100\ntxt_jiacheng: 10%\ntxt_xijin: 50%\ntxt_total: 160\n", _screen);
    }

    [Fact]
    public void ClaimPaysOnceOrThriceAndAdvancesOnlyAfterAWin()
    {
        // A claim pays the total once (10 gold scores 20) and moves to level 2 with no fullscreen
        // ad. btn_ads pays three times as much, 60.
        string _once = GameRun.Run("tap;gold 10;win;click btn_get;show");
        Assert.Contains("btn_gold.title: 20\ntxt_level: 2\n", _once);
        Assert.DoesNotContain("fullscreen", _once);
        Assert.Contains("btn_gold.title: 60\ntxt_level: 2\n", GameRun.Run("tap;gold 10;win;click btn_ads;show"));
        // After a failure, the claim pays the halved 10 and the level stays at 1.
        Assert.Contains("btn_gold.title: 10\ntxt_level: 1\n", GameRun.Run("tap;gold 10;die;click btn_reset;click btn_get;show"));
        // With the magnet on for 121 seconds, the claim shows a fullscreen video, the magnet is
        // gone and the next win's bonus is 0%.
        string[] _magnet = GameRun.Run("click btn_xijin;wait 121;tap;win;click btn_get;show;tap;win;show", "Data_Game_Level=2").Split("> show");
        Assert.Contains("fullscreen video", _magnet[0]);
        Assert.DoesNotContain("citie", _magnet[1]);
        Assert.Contains("txt_xijin: 0%", _magnet[2]);
    }
}
