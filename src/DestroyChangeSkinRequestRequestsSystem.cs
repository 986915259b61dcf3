/// <summary>
/// Cleanup-phase system that destroys every Requests entity carrying ChangeSkinRequest. It first
/// copies the group into a reused list, so destroying entities cannot alter the collection being
/// iterated.
/// </summary>
public sealed class DestroyChangeSkinRequestRequestsSystem : Entitas.ICleanupSystem {

    readonly Entitas.IGroup<RequestsEntity> _group;
    readonly System.Collections.Generic.List<RequestsEntity> _buffer = new System.Collections.Generic.List<RequestsEntity>();

    public DestroyChangeSkinRequestRequestsSystem(Contexts contexts) {
        _group = contexts.requests.GetGroup(RequestsMatcher.ChangeSkinRequest);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
