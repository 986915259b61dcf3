/// <summary>
/// Members of Zalvevex.Combat.ColorAlignmentComponent, a component that more than one context
/// holds. Every entity type of those contexts implements this.
/// </summary>
public partial interface IColorAlignmentEntity
{
    Zalvevex.Combat.ColorAlignmentComponent colorAlignment { get; }
    bool hasColorAlignment { get; }

    void AddColorAlignment(int newValue);
    void ReplaceColorAlignment(int newValue);
    void RemoveColorAlignment();
}
