/*
 * Core-context flag marking an entity's timer as the biome background sound timer.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Sound
{
    [Core]
    public class BiomeSoundTimerComponent : IComponent
    {
    }
}
