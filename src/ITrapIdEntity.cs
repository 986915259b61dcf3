/// <summary>
/// Members of Zalvevex.Traps.TrapIdComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface ITrapIdEntity
{
    Zalvevex.Traps.TrapIdComponent trapId { get; }
    bool hasTrapId { get; }

    void AddTrapId(int newValue);
    void ReplaceTrapId(int newValue);
    void RemoveTrapId();
}
