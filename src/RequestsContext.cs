/// <summary>
/// Entity store for the Requests context, built with 15 component slots and the name and type
/// tables from RequestsComponentsLookup. On top of the base context it exposes single-entity
/// accessors. DirectionChangeQueue holds a value and is set, replaced or removed through one
/// entity. MoveRequest and PrewarmAssetsRequest are flags whose presence means that a flagged
/// entity exists. Each accessor finds its entity through a group, so at most one matching entity
/// may exist.
/// </summary>
public sealed class RequestsContext : Entitas.Context<RequestsEntity> {

    /// <summary>
    /// Creation indices start at 0, and UnsafeAERC counts entity retains without recording which
    /// owner holds them.
    /// </summary>
    public RequestsContext()
        : base(
            RequestsComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Requests",
                RequestsComponentsLookup.componentNames,
                RequestsComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.UnsafeAERC()
        ) {
    }

    #region DirectionChangeQueue

    /// <summary>
    /// GetSingleEntity returns null when no entity matches and throws when more than one does, so
    /// every accessor built on it behaves the same way.
    /// </summary>
    public RequestsEntity directionChangeQueueEntity { get { return GetGroup(RequestsMatcher.DirectionChangeQueue).GetSingleEntity(); } }

    /// <summary>
    /// Reads through the entity without a null check, so calling this while hasDirectionChangeQueue
    /// is false throws NullReferenceException.
    /// </summary>
    public Zalvevex.GameInput.DirectionChangeQueueComponent directionChangeQueue { get { return directionChangeQueueEntity.directionChangeQueue; } }

    public bool hasDirectionChangeQueue { get { return directionChangeQueueEntity != null; } }

    /// <summary>
    /// Creates a new entity holding the queue, and refuses if one already exists so there is never
    /// more than one queue entity.
    /// </summary>
    public RequestsEntity SetDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        if (hasDirectionChangeQueue) {
            throw new Entitas.EntitasException("Could not set DirectionChangeQueue!\n" + this + " already has an entity with Zalvevex.GameInput.DirectionChangeQueueComponent!",
                "You should check if the context already has a directionChangeQueueEntity before setting it or use context.ReplaceDirectionChangeQueue().");
        }
        var entity = CreateEntity();
        entity.AddDirectionChangeQueue(newValue);
        return entity;
    }

    /// <summary>
    /// With no queue entity it delegates to SetDirectionChangeQueue; otherwise it swaps the
    /// component on the existing entity, so repeated calls never create a second entity.
    /// </summary>
    public void ReplaceDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        var entity = directionChangeQueueEntity;
        if (entity == null) {
            entity = SetDirectionChangeQueue(newValue);
        } else {
            entity.ReplaceDirectionChangeQueue(newValue);
        }
    }

    public void RemoveDirectionChangeQueue() {
        // Destroys the whole entity, not just the component; with no entity present this throws
        // NullReferenceException.
        directionChangeQueueEntity.Destroy();
    }

    #endregion

    #region MoveRequest

    public RequestsEntity moveRequestEntity { get { return GetGroup(RequestsMatcher.MoveRequest).GetSingleEntity(); } }

    public bool isMoveRequest {
        get { return moveRequestEntity != null; }
        set {
            var entity = moveRequestEntity;
            // Acts only when the requested state differs from the current one: setting true with
            // no entity creates a flagged entity, setting false with one destroys it, and
            // repeating either value does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isMoveRequest = true;
                } else {
                    // Destroying rather than unflagging also discards any other components that
                    // entity carried.
                    entity.Destroy();
                }
            }
        }
    }

    #endregion

    #region PrewarmAssetsRequest

    public RequestsEntity prewarmAssetsRequestEntity { get { return GetGroup(RequestsMatcher.PrewarmAssetsRequest).GetSingleEntity(); } }

    public bool isPrewarmAssetsRequest {
        get { return prewarmAssetsRequestEntity != null; }
        set {
            var entity = prewarmAssetsRequestEntity;
            if (value != (entity != null)) {
                if (value) {
                    // Same create-or-destroy pattern as isMoveRequest, keyed on the
                    // PrewarmAssetsRequest group.
                    CreateEntity().isPrewarmAssetsRequest = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    #endregion
}
