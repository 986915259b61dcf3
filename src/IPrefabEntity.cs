/// <summary>
/// Members of Zalvevex.PrefabComponent, a component that more than one context holds. Every entity
/// type of those contexts implements this.
/// </summary>
public partial interface IPrefabEntity
{
    Zalvevex.PrefabComponent prefab { get; }
    bool hasPrefab { get; }

    void AddPrefab(UnityEngine.GameObject newValue);
    void ReplacePrefab(UnityEngine.GameObject newValue);
    void RemovePrefab();
}
