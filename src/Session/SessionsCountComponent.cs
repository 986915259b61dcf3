/*
 * Unique meta-context component storing how many sessions have been counted.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Session
{
    [Meta, Unique]
    public class SessionsCountComponent : IComponent
    {
        public int value;
    }
}
