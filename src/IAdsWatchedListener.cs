/// <summary>
/// Implementers get the MetaEntity and an int value through OnAdsWatched, one call per
/// notification.
/// </summary>
public interface IAdsWatchedListener {
    void OnAdsWatched(MetaEntity entity, int value);
}
