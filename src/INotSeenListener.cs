/// <summary>
/// Implementers get only the MetaEntity through OnNotSeen; no other value is passed.
/// </summary>
public interface INotSeenListener {
    void OnNotSeen(MetaEntity entity);
}
