/// <summary>
/// Implementers get only the CoreEntity through OnFalling; no other value is passed.
/// </summary>
public interface IFallingListener {
    void OnFalling(CoreEntity entity);
}
