/*
 * Holds the user id; Unique marks it as a single-instance component in the meta context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.User
{
    [Meta, Unique]
    public class UserIdComponent : IComponent
    {
        public string value;
    }
}
