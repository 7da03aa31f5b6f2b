// Stand-in for DOTween's namespace DG.Tweening: StartCamScript imports it and uses nothing from it.
namespace DG.Tweening { }
