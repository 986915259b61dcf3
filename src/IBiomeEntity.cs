/// <summary>
/// Members of Zalvevex.Board.BiomeComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface IBiomeEntity
{
    Zalvevex.Board.BiomeComponent biome { get; }
    bool hasBiome { get; }

    void AddBiome(Zalvevex.Board.Biome newValue);
    void ReplaceBiome(Zalvevex.Board.Biome newValue);
    void RemoveBiome();
}
