/// <summary>
/// Destroys each Requests entity that has UnlockSkinRequest when Cleanup runs. The group is copied
/// into a reused buffer before the loop, because each Destroy drops an entity from the group and
/// would otherwise disturb the iteration.
/// </summary>
public sealed class DestroyUnlockSkinRequestRequestsSystem : Entitas.ICleanupSystem {

    readonly Entitas.IGroup<RequestsEntity> _group;
    readonly System.Collections.Generic.List<RequestsEntity> _buffer = new System.Collections.Generic.List<RequestsEntity>();

    public DestroyUnlockSkinRequestRequestsSystem(Contexts contexts) {
        _group = contexts.requests.GetGroup(RequestsMatcher.UnlockSkinRequest);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
