/// <summary>
/// Implementers get only the MetaEntity through OnNotSeenRemoved; no other value is passed.
/// </summary>
public interface INotSeenRemovedListener {
    void OnNotSeenRemoved(MetaEntity entity);
}
