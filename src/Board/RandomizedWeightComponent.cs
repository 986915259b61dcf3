using Entitas;

namespace Zalvevex.Board
{
    /// <summary>
    /// Read by WeightedTileHeightRandomizer to scale height.
    /// </summary>
    [Tiles]
    public class RandomizedWeightComponent : IComponent
    {
        public float value;
    }
}
