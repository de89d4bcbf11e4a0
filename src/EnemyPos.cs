/*
 * Holds the battle's reward_gold tally and ends a battle as won. Only while the player is in
 * battle and not dead, it marks success_failed as 1, leaves battle and opens a freshly built
 * GameOverPanel.
 */
using UnityEngine;
public class EnemyPos : MonoBehaviour
{
    public static EnemyPos Instance;
    public int reward_gold;
    void Awake()
    {
        Instance = this;
    }
    public void OnGameWin()
    {
        if (MyPlayerTuoLuo.Instance.isBattle && !MyPlayerTuoLuo.Instance.isDie)
        {
            GameManager.Instance.success_failed = 1;
            MyPlayerTuoLuo.Instance.isBattle = false;
            // As on failure, reward_gold becomes gold once, by the level's Enymy_Gold.
            reward_gold = DataManager.cfg_LevelBase[GameManager.Instance.game_level].Enymy_Gold * reward_gold;
            GameManager.Instance.currentUiManager.OnOpenPanel(UIPanelType.GameOverPanel, true);
        }
    }
}
