/*
 * Asset that sorts DamageType assets into fall, drown, enemy, obstacle and falling-tile arrays.
 * Each query method checks membership in one array through IsInGroup.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    [CreateAssetMenu(menuName = "Combat/DamageTypeConfig")]
    public class DamageTypeConfig : ScriptableObject
    {
        public DamageType[] fallDamage;
        public DamageType[] drownDamage;
        public DamageType[] enemyDamage;
        public DamageType[] obstacleDamage;
        public DamageType[] fallingTileDamage;
        
        public bool IsFallDamage(DamageType damageType)
        {
            return IsInGroup(damageType, fallDamage);
        }
        
        public bool IsDrownDamage(DamageType damageType)
        {
            return IsInGroup(damageType, drownDamage);
        }
        
        public bool IsEnemyDamage(DamageType damageType)
        {
            return IsInGroup(damageType, enemyDamage);
        }
        
        public bool IsObstacleDamage(DamageType damageType)
        {
            return IsInGroup(damageType, obstacleDamage);
        }

        /// <summary>
        /// Linear scan using Unity's object equality, so a match means the very same asset. A null
        /// damageType matches only an empty or missing slot, and a null array throws inside the
        /// foreach.
        /// </summary>
        private bool IsInGroup(DamageType damageType, DamageType[] group)
        {
            foreach (DamageType otherDamageType in group)
            {
                if (damageType == otherDamageType)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
