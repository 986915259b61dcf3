/// <summary>
/// Members of Zalvevex.Combat.DamageTypeComponent, a component that more than one context holds.
/// Every entity type of those contexts implements this.
/// </summary>
public partial interface IDamageTypeEntity
{
    Zalvevex.Combat.DamageTypeComponent damageType { get; }
    bool hasDamageType { get; }

    void AddDamageType(Zalvevex.Combat.DamageType newValue);
    void ReplaceDamageType(Zalvevex.Combat.DamageType newValue);
    void RemoveDamageType();
}
