/*
 * Groups the quality systems: startup level detection, then the reactive system that applies
 * levels.
 */
using Entitas;
using Zalvevex.Quality;

namespace Zalvevex
{
    public class QualitySystem : InjectableFeature
    {
        public QualitySystem(Contexts contexts) 
        {
            Add(new InitQualitySystem(contexts));
            Add(new SetQualitySystem(contexts));
        }
    }
}
