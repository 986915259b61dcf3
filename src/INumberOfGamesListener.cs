/// <summary>
/// Implementers get the MetaEntity and an int value through OnNumberOfGames, one call per
/// notification.
/// </summary>
public interface INumberOfGamesListener {
    void OnNumberOfGames(MetaEntity entity, int value);
}
