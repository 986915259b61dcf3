/// <summary>
/// Callback contract that receives the MetaEntity and an int through OnTotalDistancePassed.
/// </summary>
public interface ITotalDistancePassedListener {
    void OnTotalDistancePassed(MetaEntity entity, int value);
}
