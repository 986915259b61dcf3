/// <summary>
/// Members of Zalvevex.ScaleComponent, a component that more than one context holds. Every entity
/// type of those contexts implements this.
/// </summary>
public partial interface IScaleEntity
{
    Zalvevex.ScaleComponent scale { get; }
    bool hasScale { get; }

    void AddScale(UnityEngine.Vector3 newValue);
    void ReplaceScale(UnityEngine.Vector3 newValue);
    void RemoveScale();
}
