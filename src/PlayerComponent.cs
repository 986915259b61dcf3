/*
 * Unique flag marking the player; it generates isPlayer and the playerEntity lookup used
 * throughout.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core, Unique]
    public class PlayerComponent : Entitas.IComponent
    {
    }
}
