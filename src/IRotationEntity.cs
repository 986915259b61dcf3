/// <summary>
/// Members of Zalvevex.Actor.RotationComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface IRotationEntity
{
    Zalvevex.Actor.RotationComponent rotation { get; }
    bool hasRotation { get; }

    void AddRotation(UnityEngine.Vector3 newForward);
    void ReplaceRotation(UnityEngine.Vector3 newForward);
    void RemoveRotation();
}
