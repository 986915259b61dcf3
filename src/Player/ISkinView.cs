/*
 * Declares a view told to switch to a given player skin.
 */
namespace Zalvevex.Player
{
    public interface ISkinView
    {
        void ChangeSkin(PlayerSkin skin);
    }
}
