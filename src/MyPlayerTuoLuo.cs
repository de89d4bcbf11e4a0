/*
 * Holds the player's battle flags and the current top model. OnCreatePlayer reads the selected id
 * from PlayerPrefs, destroys any previous model and instantiates the prefab named by that top's
 * Icon under this object; it then attaches PlayerTuoLuo and resets super_leng. OnPlayerDie acts
 * only during battle, only once, and not while wudi_time is above zero, which Update counts down
 * each frame. It then opens a new GameFuHuoPanel.
 */
using UnityEngine;
public class MyPlayerTuoLuo : MonoBehaviour
{
    public static MyPlayerTuoLuo Instance;
    public bool isDie;
    public bool isBattle;
    public float wudi_time;
    public int select_tuoluoid;
    public PlayerTuoLuo PlayerTuoLuo;
    void Awake()
    {
        Instance = this;
    }
    void Update()
    {
        if (wudi_time > 0)
        {
            wudi_time -= Time.deltaTime;
        }
    }
    public void OnCreatePlayer()
    {
        select_tuoluoid = PlayerPrefs.GetInt(DataCounts.Data_select_tuoluo);
        if (PlayerTuoLuo)
        {
            Object.Destroy(PlayerTuoLuo.gameObject);
        }
        GameObject _gameobject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/TuoLuo/gyro_" + DataManager.cfg_TuoLuoBase[select_tuoluoid].Icon));
        _gameobject.transform.parent = transform;
        PlayerTuoLuo = _gameobject.AddComponent<PlayerTuoLuo>();
        GameManager.Instance.super_leng = 0;
    }
    public void OnPlayerDie()
    {
        if (isBattle && !isDie && wudi_time <= 0)
        {
            isDie = true;
            GameManager.Instance.currentUiManager.OnOpenPanel(UIPanelType.GameFuHuoPanel, true);
        }
    }
}
