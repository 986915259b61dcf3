/*
 * Unique core component holding the single invincibility indicator view.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Invincibility
{
    [Core]
    [Unique]
    public class InvincibilityViewComponent:IComponent
    {
        public IInvincibilityView instance;
    }
}
