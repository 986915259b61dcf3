/*
 * Round entity's elapsed seconds, accumulated only while in Gameplay state.
 */
using Entitas;

namespace Zalvevex.Round
{
    [Meta] public class TimeComponent : IComponent
    {
        public float value;
    }
}
