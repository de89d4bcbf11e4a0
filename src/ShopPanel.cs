/*
 * Shop window. OnInitPanel runs once: it selects the c_shop page from
 * MainPanel.Instance.shop_type, wires the back button, and adds one list item per TuoLuoBase id
 * and one filled item per BulletBase id. OnShown, called each time the window becomes shown,
 * refreshes every top item against the selected id. Clicking a top buys it if it is needed and
 * affordable, then selects it, rebuilds the player's model and refreshes the list.
 */
using UnityEngine;
using FairyGUI;
public class ShopPanel : BasePanel
{
    GList list_tuoluo;
    public ShopPanel(string packageName, UIPanelType uiPanelType, UIManager uiManager) : base(packageName, uiPanelType, uiManager)
    {
    }

    protected override void OnInitPanel()
    {
        contentPane.GetController("c_shop").selectedIndex = MainPanel.Instance.shop_type;
        contentPane.GetChild("btn_back").onClick.Add(() =>
        {
            ToOtherPanel(UIPanelType.MainPanel, true, false);
        });
        list_tuoluo = contentPane.GetChild("list_tuoluo").asList;
        foreach (int _id in DataManager.cfg_TuoLuoBase.Keys)
        {
            list_tuoluo.AddItemFromPool().onClick.Add(() =>
            {
                OnClickTuoLuo(_id);
            });
        }
        foreach (int _id in DataManager.cfg_BulletBase.Keys)
        {
            GButton _item = contentPane.GetChild("list_wuqi").asList.AddItemFromPool().asButton;
            _item.icon = ResPath.Res_Common + DataManager.cfg_BulletBase[_id].Icon;
            _item.title = DataManager.cfg_BulletBase[_id].Name;
            _item.GetChild("number").text = PlayerPrefs.GetInt(DataCounts.Data_Bullet_id_Number + _id).ToString();
        }
    }
    protected override void OnShown()
    {
        OnRefreshList();
    }
    void OnRefreshList()
    {
        int _index = 0;
        foreach (int _id in DataManager.cfg_TuoLuoBase.Keys)
        {
            ((ShopItem)list_tuoluo.GetChildAt(_index++)).setButtonInfo(_id, MyPlayerTuoLuo.Instance.select_tuoluoid);
        }
    }
    void OnClickTuoLuo(int _id)
    {
        bool _isOwned = PlayerPrefs.GetInt(DataCounts.Data_tuoluo_id + _id) == 1;
        // A set is not sold: it is owned once every top in its range is.
        if (!_isOwned && _id < 100)
        {
            int _gold = int.Parse(DataManager.cfg_TuoLuoBase[_id].Gold);
            // OnChangeTotalGold(0) only reads the total; with 5000 gold and a Gold of "3000", the
            // purchase leaves 2000.
            if (DataManager.OnChangeTotalGold(0) >= _gold)
            {
                DataManager.OnChangeTotalGold(-_gold);
                PlayerPrefs.SetInt(DataCounts.Data_tuoluo_id + _id, 1);
                _isOwned = true;
            }
            else
            {
                OnSendTipBoxUI("金币不足");
            }
        }
        if (_isOwned)
        {
            PlayerPrefs.SetInt(DataCounts.Data_select_tuoluo, _id);
            MyPlayerTuoLuo.Instance.OnCreatePlayer();
            OnRefreshList();
        }
    }
}
