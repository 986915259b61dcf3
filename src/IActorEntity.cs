/// <summary>
/// Members of Zalvevex.ActorComponent, a component that more than one context holds. Every entity
/// type of those contexts implements this.
/// </summary>
public partial interface IActorEntity
{
    Zalvevex.ActorComponent actor { get; }
    bool hasActor { get; }

    void AddActor(Zalvevex.IActor newInstance);
    void ReplaceActor(Zalvevex.IActor newInstance);
    void RemoveActor();
}
