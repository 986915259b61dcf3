/// <summary>
/// Callback contract that receives the MetaEntity and an int through OnTotalRevivesUsed.
/// </summary>
public interface ITotalRevivesUsedListener {
    void OnTotalRevivesUsed(MetaEntity entity, int value);
}
