/// <summary>
/// Groups both skin-request destroyers so their Cleanup calls run in the order added: change, then
/// unlock.
/// </summary>
public sealed class RequestsCleanupSystems : Feature {

    public RequestsCleanupSystems(Contexts contexts) {
        Add(new DestroyChangeSkinRequestRequestsSystem(contexts));
        Add(new DestroyUnlockSkinRequestRequestsSystem(contexts));
    }
}
