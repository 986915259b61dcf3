/// <summary>
/// Members of Zalvevex.Actor.ParentComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface IParentEntity
{
    Zalvevex.Actor.ParentComponent parent { get; }
    bool hasParent { get; }

    void AddParent(Entitas.IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy);
    void ReplaceParent(Entitas.IEntity newEntity, Zalvevex.Actor.ParentDestroyedStrategy newParentDestroyedStrategy);
    void RemoveParent();
}
