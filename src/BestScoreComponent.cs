/*
 * Unique meta value holding the best score pushed to UI listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Unique] public class BestScoreComponent : IComponent
    {
        public int value;
    }
}
