/*
 * Unique tiles-context component holding a single integer.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Tiles, Unique]
public class EndingLineDistanceModificatorComponent : IComponent
{
    public int value;
}
