/*
 * Unique meta round counter; each round reset increments it by one.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Cyririx.Round
{
    [Meta, Unique] public class RoundComponent : IComponent
    {
        public int number;
    }
}
