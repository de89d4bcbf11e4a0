/// <summary>
/// String constants shared across the game. DataEvents.Evt_refresh_gold is broadcast by DataManager
/// after gold changes, and DataCounts are PlayerPrefs keys. Several keys act as prefixes with an id
/// appended: Data_tuoluo_id + 3 gives "Data_tuoluo_id3", the ownership flag of top 3, and
/// Data_Bullet_id_Number + id holds a count per bullet id. AdsEvents and UMevt hold further event
/// names. Res_Common prefixes icon names into package urls, the clip paths go to Resources.Load,
/// and DataTips lists display strings.
/// </summary>
public class AdsEvents
{
    public const string Ads_Rebirth = "Ads_Rebirth";
    public const string Ads_gameover_Reward3 = "Ads_gameover_Reward3";
    public const string Ads_up_ads = "Ads_up_ads";
    public const string Ads_super_gold = "Ads_super_gold";
}
public class DataEvents
{
    public const string Evt_refresh_gold = "Evt_refresh_gold";
}
public class UMevt
{
    public const string game_rebirth_number = "game_rebirth_number";
    public const string player_up_number = "player_up_number";
}
public class DataCounts
{
    public const string Data_Total_Gold = "Data_Total_Gold";
    public const string Data_Game_Level = "Data_Game_Level";
    public const string Data_audio_state = "Data_audio_state";
    public const string Data_vibrate_state = "Data_vibrate_state";
    public const string Data_xijin_number = "Data_xijin_number";
    public const string Player_Up_gold_number = "Player_Up_gold_number";
    public const string Player_Up_ads_number = "Player_Up_ads_number";
    public const string Data_Bullet_id_Number = "Data_Bullet_id_Number";
    public const string Data_tuoluo_id = "Data_tuoluo_id";
    public const string Data_select_tuoluo = "Data_select_tuoluo";
}
public class ResPath
{
    public const string Res_Common = "ui://Main/";
    public const string clip_unlock = "Sounds/unlock";
    public const string clip_upgrade = "Sounds/upgrade";
}
public class DataTips
{
    public static readonly string[] Tips_List =
    {
        "升级攻击力，更快击飞敌人",
        "开启吸金，金币收益提升50%",
        "不同的陀螺有不同的金币加成",
    };
}
