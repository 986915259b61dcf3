/*
 * Declares a listener receiving each new revive state value.
 */
namespace Zalvevex.Revive
{
    public interface IReviveStateListener
    {
        void OnReviveStateChanged(ReviveState reviveState);
    }
}
