/*
 * Base class for the game's windows. The constructor builds the content pane from the package
 * component whose name equals the panel type. FairyGUI's OnInit forwards to OnInitPanel, which
 * subclasses override to wire their controls. Opening and closing go through the shared UIManager,
 * which owns the list of open panels. ToOtherPanel closes this panel first when asked, then opens
 * the target. OnSendTipBoxUI shows a TipBox window from the same package and hides it 1.5 seconds
 * later.
 */
using FairyGUI;
public class BasePanel : Window
{
    protected UIManager _uiManager;
    public UIPanelType uiPanelType;
    string _packageName;
    public BasePanel(string packageName, UIPanelType uiPanelType, UIManager uiManager)
    {
        _packageName = packageName;
        this.uiPanelType = uiPanelType;
        _uiManager = uiManager;
        contentPane = UIPackage.CreateObject(packageName, uiPanelType.ToString()).asCom;
    }
    protected override void OnInit()
    {
        OnInitPanel();
    }
    protected virtual void OnInitPanel()
    {
    }
    public void ToCloseSelfUI()
    {
        _uiManager.OnClosePanel(this);
    }
    public void ToOtherPanel(UIPanelType uiPanelType, bool closeSelf, bool buildNew)
    {
        if (closeSelf)
        {
            ToCloseSelfUI();
        }
        _uiManager.OnOpenPanel(uiPanelType, buildNew);
    }
    public void OnScaleShow()
    {
        // Scales from 0.5 to 1 over 0.3 seconds; tweener.value.x is used for both axes, so the
        // pane grows evenly.
        GTween.To(0.5f, 1, 0.3f).OnUpdate((tweener) =>
        {
            contentPane.SetScale(tweener.value.x, tweener.value.x);
        });
    }
    public void OnSendTipBoxUI(string text)
    {
        Window _tipBox = new Window();
        _tipBox.contentPane = UIPackage.CreateObject(_packageName, "TipBox").asCom;
        _tipBox.contentPane.GetChild("title").text = text;
        _tipBox.Show();
        GTween.DelayedCall(1.5f).OnComplete(() =>
        {
            _tipBox.Hide();
        });
    }
}
