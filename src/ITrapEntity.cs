/// <summary>
/// Members of Zalvevex.Traps.TrapComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface ITrapEntity
{
    bool isTrap { get; set; }
}
