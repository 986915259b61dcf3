/// <summary>
/// Callback contract that receives only the MetaEntity through OnRemoveAds, with no value.
/// </summary>
public interface IRemoveAdsListener {
    void OnRemoveAds(MetaEntity entity);
}
