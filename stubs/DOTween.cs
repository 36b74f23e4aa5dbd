// Stand-in for the DOTween library: src/ names its namespace but calls nothing of it.
namespace DG.Tweening {
}
