/// <summary>
/// Callback contract that pairs a RequestsEntity with a MetaEntity passed as skinEntity.
/// </summary>
public interface IUnlockSkinRequestListener {
    void OnUnlockSkinRequest(RequestsEntity entity, MetaEntity skinEntity);
}
