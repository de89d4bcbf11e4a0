// Stand-in for DOTween: the panels import DG.Tweening and call nothing from it.
namespace DG.Tweening { }
