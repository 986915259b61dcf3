/// <summary>
/// Members of Zalvevex.DestroyComponent, a component that more than one context holds. Every entity
/// type of those contexts implements this.
/// </summary>
public partial interface IDestroyEntity
{
    bool flagDestroy { get; set; }
}
