/*
 * Holds the ISkinView that InitPlayerViewSystem finds on the tagged player GameObject.
 */
namespace Zalvevex.Player
{
    [Core]
    public class SkinViewComponent : Entitas.IComponent
    {
        public ISkinView instance;
    }
}
