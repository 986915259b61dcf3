/*
 * UI-context component holding a view that NeutralizeDamageSystem tells about neutralized damage.
 */
using Zalvevex.Board;

namespace Zalvevex.Combat
{
    [UiAttribute]
    public class NeutralizeDamageViewComponent : Entitas.IComponent
    {
        public IDamageNeutralizeView instance;
    }
}
