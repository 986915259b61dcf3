/*
 * Tile type that extends BasicTile creation with a damage type, a destructible type and the deadly
 * flag, adds wave parameters when useWaving is set, and reports itself as never safe.
 */
using Zalvevex.Combat;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/Deadly Tile")]
    public class DeadlyTile : BasicTile
    {
        public DamageType damageType;
        public BasicDestructible destructibleType;
        [Inject] private readonly DamageTypeConfig _damageTypeConfig;
        public bool useWaving = false;
        public float waterAmplitude;
        public float waterFrequencyX;
        public float waterFrequencyY;

        public override void Create(TilesEntity entity)
        {
            base.Create(entity);
            entity.AddDamageType(damageType);
            entity.AddDestructibleType(destructibleType);
            entity.isDeadly = true;

            // The water tile component makes AddAppearAnimationSystem start this tile at its
            // computed wave height instead of its plain height.
            if (useWaving)
            {
                entity.AddWaterTile(waterFrequencyX, waterFrequencyY, waterAmplitude);
            }
        }

        public override bool IsSafe()
        {
            return false;
        }
    }
}
