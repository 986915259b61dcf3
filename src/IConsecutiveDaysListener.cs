/// <summary>
/// Implementers get the MetaEntity and an int value through OnConsecutiveDays, one call per
/// notification.
/// </summary>
public interface IConsecutiveDaysListener {
    void OnConsecutiveDays(MetaEntity entity, int value);
}
