/*
 * Loads the config tables and keeps the saved gold total. OnLoadData must run before any table is
 * read; GameManager.Start calls it before building the player and UI. Each table is a JSON object
 * in Resources/Config/<name> whose keys become int ids, deserialized by Json.NET into the row
 * classes below. OnChangeTotalGold adds a delta to the stored total, saving and broadcasting
 * Evt_refresh_gold only when the delta is non-zero, so a delta of 0 simply reads the total.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
public class DataManager
{
    public static Dictionary<int, LevelBase> cfg_LevelBase;
    public static Dictionary<int, TuoLuoBase> cfg_TuoLuoBase;
    public static Dictionary<int, EnemyUnlock> cfg_EnemyUnlock;
    public static Dictionary<int, BulletBase> cfg_BulletBase;
    public static Dictionary<int, EnemyBase> cfg_EnemyBase;
    public static Dictionary<int, AttackUp> cfg_AttackUp;
    public static void OnLoadData()
    {
        cfg_LevelBase = OnLoadTable<LevelBase>("LevelBase");
        cfg_TuoLuoBase = OnLoadTable<TuoLuoBase>("TuoLuoBase");
        cfg_EnemyUnlock = OnLoadTable<EnemyUnlock>("EnemyUnlock");
        cfg_BulletBase = OnLoadTable<BulletBase>("BulletBase");
        cfg_EnemyBase = OnLoadTable<EnemyBase>("EnemyBase");
        cfg_AttackUp = OnLoadTable<AttackUp>("AttackUp");
    }
    static Dictionary<int, T> OnLoadTable<T>(string name)
    {
        return JsonConvert.DeserializeObject<Dictionary<int, T>>(Resources.Load<TextAsset>("Config/" + name).text);
    }
    public static int OnChangeTotalGold(int delta)
    {
        // Example: with 500 stored, a delta of -200 saves and returns 300, while a delta of 0
        // returns 500 and changes nothing.
        int _total = PlayerPrefs.GetInt(DataCounts.Data_Total_Gold) + delta;
        if (delta != 0)
        {
            PlayerPrefs.SetInt(DataCounts.Data_Total_Gold, _total);
            Messenger.Broadcast(DataEvents.Evt_refresh_gold);
        }
        return _total;
    }
}
public class LevelBase
{
    public int Enymy_Gold;
}
public class TuoLuoBase
{
    public int ID;
    public string Name;
    public string Icon;
    public string Gold;
    public float IncomeAdd;
}
public class EnemyUnlock
{
    public int BType;
    public float LockRate;
}
public class BulletBase
{
    public string Name;
    public string Icon;
}
public class EnemyBase
{
    public string Name;
    public string Color;
}
public class AttackUp
{
    public int Gold;
    public string Attack;
}
