/*
 * Wave frequencies and amplitude passed to WaveUtil.CalculateHeight for water tiles.
 */
using Entitas;

namespace Cyririx.Tiles
{
    [Tiles]
    public class WaterTileComponent : IComponent
    {
        public float frequencyX;
        public float frequencyY;
        public float amplitude;
    }
}
