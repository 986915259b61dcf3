// Replacement for DOTween's enums, delegates and plugin option types, written from how this game names them.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    // The easings this game names; Unset (an unset field) falls back to the default (OutQuad).
    public enum Ease
    {
        Unset, Linear,
        OutSine, InOutSine,
        InQuad, OutQuad,
        InCubic, InOutCubic,
        InQuint,
        OutElastic,
        OutBack,
        OutBounce
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    // Fast takes the shortest way to the end angles; FastBeyond360 tweens the Euler values as given.
    public enum RotateMode { Fast, FastBeyond360 }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
}
