/*
 * Short-lived meta entity carrying a round outcome, destroyed once handled.
 */
using Entitas;

namespace Zalvevex.Round
{
    [Meta] public class RoundResultComponent : IComponent
    {
        public bool isWon;
    }
}
