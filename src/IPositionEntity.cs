/// <summary>
/// Members of Zalvevex.PositionComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface IPositionEntity
{
    Zalvevex.PositionComponent position { get; }
    bool hasPosition { get; }

    void AddPosition(UnityEngine.Vector3 newValue);
    void ReplacePosition(UnityEngine.Vector3 newValue);
    void RemovePosition();
}
