/// <summary>
/// Callback contract that receives just the MetaEntity through OnUnlocked, with no value.
/// </summary>
public interface IUnlockedListener {
    void OnUnlocked(MetaEntity entity);
}
