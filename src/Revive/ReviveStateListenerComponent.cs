/*
 * Meta component registering a listener told of each revive state change.
 */
namespace Zalvevex.Revive
{
    using Entitas.CodeGeneration.Attributes;

    [Meta]
    public class ReviveStateListenerComponent : Entitas.IComponent
    {
        public IReviveStateListener listener;
    }
}
