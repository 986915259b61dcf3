/*
 * Request to unlock a skin, pointing at its meta entity; Entitas cleanup destroys the whole
 * request entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Requests, Event(EventTarget.Any), Cleanup(CleanupMode.DestroyEntity)]
    public class UnlockSkinRequestComponent : IComponent
    {
        public MetaEntity skinEntity;
    }
}
