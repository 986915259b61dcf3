/*
 * Round entity's running kill score, plus any score carried between rounds.
 */
using Entitas;

namespace Zalvevex
{
    [Meta] public class CurrentKillScoreComponent : IComponent
    {
        public int value;
    }
}
