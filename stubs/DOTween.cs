// Stand-in for DOTween (DG.Tweening), imported by LevelCompleted and LevelFailed; none of it is called.
namespace DG.Tweening { }
