/// <summary>
/// The panels UIManager opens; each one's component in the UI package has the same name.
/// </summary>
public enum UIPanelType
{
    MainPanel,
    ShopPanel,
    GameOverPanel,
    GameFuHuoPanel,
    SetPanel
}
