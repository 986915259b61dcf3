/// <summary>
/// Callback contract that receives the MetaEntity and an int through OnTotalEnemiesKilled.
/// </summary>
public interface ITotalEnemiesKilledListener {
    void OnTotalEnemiesKilled(MetaEntity entity, int value);
}
