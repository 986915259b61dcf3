/*
 * Rotation randomizer returning 0 unless useRandomRotation is set, then picking one of
 * validRotations or, with that list empty, a multiple of 90.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/Basic Rotation Randomizer")]
    public class BasicTileRotationRandomizer : TileRotationRandomizer
    {
        public bool useRandomRotation;
        [Header("If left empty - the script will use multiplication of 90")]
        public List<float> validRotations;

        public override float RandomizeRotation(TilesEntity tileEntity)
        {
            return RandomizeRotation();
        }

        private float RandomizeRotation()
        {
            var rotation = 0f;
            if (useRandomRotation)
            {
                // The integer Random.Range(-2, 2) excludes 2, so the fallback is one of -180, -90,
                // 0 or 90.
                rotation = validRotations.Count > 0 ? validRotations[UnityEngine.Random.Range(0, validRotations.Count)] : 90 * UnityEngine.Random.Range(-2, 2);
            }

            return rotation;
        }
    }
}
