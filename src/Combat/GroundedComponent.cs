/*
 * Flag component without data, for core-context entities.
 */
using Entitas;

namespace Zalvevex.Combat
{
    [Core]
    public class GroundedComponent : IComponent
    {
    }
}
