// Stand-in for FairyGUI's XML node: the element a component is built from.
namespace FairyGUI.Utils;

public class XML
{
    public System.Xml.Linq.XElement element;
}
