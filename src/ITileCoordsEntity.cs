/// <summary>
/// Members of Zalvevex.Board.TileCoordsComponent, a component that more than one context holds.
/// Every entity type of those contexts implements this.
/// </summary>
public partial interface ITileCoordsEntity
{
    Zalvevex.Board.TileCoordsComponent tileCoords { get; }
    bool hasTileCoords { get; }

    void AddTileCoords(int newX, int newY);
    void ReplaceTileCoords(int newX, int newY);
    void RemoveTileCoords();
}
