/*
 * Request component carrying the skin to switch to; Entitas cleanup destroys the whole request
 * entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Requests, Event(EventTarget.Any), Cleanup(CleanupMode.DestroyEntity)]
    public class ChangeSkinRequestComponent : IComponent
    {
        public PlayerSkin skin;
    }
}
