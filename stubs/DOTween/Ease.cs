// Stand-in for DOTween's Ease (DG.Tweening); OutQuad is DOTween's default.
namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        InOutCubic
    }
}
