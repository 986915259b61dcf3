/// <summary>
/// Implementers get the RequestsEntity and the requested PlayerSkin through OnChangeSkinRequest.
/// </summary>
public interface IChangeSkinRequestListener {
    void OnChangeSkinRequest(RequestsEntity entity, Zalvevex.PlayerSkin skin);
}
