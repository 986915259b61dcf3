/*
 * Flag that excludes tiles from AddAppearAnimationSystem's appear tween.
 */
using Entitas;

namespace Zalvevex
{
    [Tiles]
    public class WaveApperancePatternComponent : IComponent
    {
    }
}
