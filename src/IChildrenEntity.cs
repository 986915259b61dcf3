/// <summary>
/// Members of Zalvevex.Actor.ChildrenComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface IChildrenEntity
{
    Zalvevex.Actor.ChildrenComponent children { get; }
    bool hasChildren { get; }

    void AddChildren(System.Collections.Generic.List<Entitas.IEntity> newList);
    void ReplaceChildren(System.Collections.Generic.List<Entitas.IEntity> newList);
    void RemoveChildren();
}
