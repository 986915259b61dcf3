/*
 * Component with no fields, marked Unique in the Meta context; only its presence carries meaning.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Unique]
    public class NotificationRegisterComponent : IComponent
    {
    }
}
