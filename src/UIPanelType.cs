/// <summary>
/// Panel kinds; each name must match a panel class and a component in the Main package.
/// </summary>
public enum UIPanelType
{
    MainPanel,
    ShopPanel,
    GameOverPanel,
    GameFuHuoPanel,
    SetPanel
}
