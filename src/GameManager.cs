/*
 * Boots the game in Start. It seeds first-run PlayerPrefs, loads the config tables, registers the
 * UI package and the ShopItem extension, then creates the audio manager, UI manager, player, enemy
 * root and camera, builds the player's top and opens the main UI. The order matters: the tables
 * and the Data_select_tuoluo key must exist before OnCreatePlayer reads the selected top's config,
 * and ShopItem must be registered before any list item is created. Update adds each frame's time
 * to openAds_time.
 */
using UnityEngine;
using FairyGUI;
using System.Numerics;
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int game_level;
    public int success_failed;
    public float openAds_time;
    public float super_leng;
    public int select_wuqi_id;
    public BigInteger play_attack;
    public AudioSourceManager audioSourceManager;
    public UIManager currentUiManager;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // A first run is level 1, has audio on, and owns and selects top 1.
        game_level = PlayerPrefs.HasKey(DataCounts.Data_Game_Level) ? PlayerPrefs.GetInt(DataCounts.Data_Game_Level) : 1;
        if (!PlayerPrefs.HasKey(DataCounts.Data_audio_state))
        {
            PlayerPrefs.SetInt(DataCounts.Data_audio_state, 1);
        }
        if (!PlayerPrefs.HasKey(DataCounts.Data_select_tuoluo))
        {
            PlayerPrefs.SetInt(DataCounts.Data_tuoluo_id + 1, 1);
            PlayerPrefs.SetInt(DataCounts.Data_select_tuoluo, 1);
        }
        DataManager.OnLoadData();
        UIPackage.AddPackage("UI/Main");
        UIObjectFactory.SetPackageItemExtension("ui://Main/ShopItem", typeof(ShopItem));
        audioSourceManager = gameObject.AddComponent<AudioSourceManager>();
        currentUiManager = new UIManager();
        new GameObject("MyPlayerTuoLuo").AddComponent<MyPlayerTuoLuo>();
        new GameObject("EnemyPos").AddComponent<EnemyPos>();
        new GameObject("Main Camera").AddComponent<CameraState>();
        MyPlayerTuoLuo.Instance.OnCreatePlayer();
        currentUiManager.MainUIManager();
    }
    void Update()
    {
        openAds_time += Time.deltaTime;
    }
}
