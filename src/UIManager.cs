/*
 * Owns the list of open panels. OnOpenPanel shows an existing panel of the type, or builds and
 * records a new one when none exists or buildNew is set. MainUIManager and GameUIManager both
 * close every panel first; GameUIManager then enters battle with no reward.
 */
using System.Collections.Generic;
public class UIManager
{
    List<BasePanel> _panels = new List<BasePanel>();
    public void MainUIManager()
    {
        OnCloseAll();
        OnOpenPanel(UIPanelType.MainPanel, true);
    }
    public void GameUIManager()
    {
        OnCloseAll();
        MyPlayerTuoLuo.Instance.isBattle = true;
        MyPlayerTuoLuo.Instance.isDie = false;
        EnemyPos.Instance.reward_gold = 0;
    }
    public void OnOpenPanel(UIPanelType uiPanelType, bool buildNew)
    {
        BasePanel _panel = _panels.Find(p => p.uiPanelType == uiPanelType);
        if (_panel == null || buildNew)
        {
            // The enum name must equal a BasePanel subclass in the global namespace of this
            // assembly, with a (string, UIPanelType, UIManager) constructor.
            _panel = (BasePanel)System.Activator.CreateInstance(System.Type.GetType(uiPanelType.ToString()), "Main", uiPanelType, this);
            _panels.Add(_panel);
        }
        _panel.Show();
    }
    public void OnClosePanel(BasePanel panel)
    {
        _panels.Remove(panel);
        panel.Hide();
        panel.Dispose();
    }
    void OnCloseAll()
    {
        // Iterates a copy, since OnClosePanel removes each panel from _panels.
        foreach (BasePanel _panel in _panels.ToArray())
        {
            OnClosePanel(_panel);
        }
    }
}
