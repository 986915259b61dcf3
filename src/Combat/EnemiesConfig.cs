/*
 * Asset listing enemy configurations plus one shared appear speed, which
 * ModifyEnemyAnimationSystem copies onto enemy animations.
 */
using System.Collections.Generic;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    [CreateAssetMenu(menuName = "Combat/Enemies Config")]
    public class EnemiesConfig : ScriptableObject
    {
        public List<Enemy> enemies;
        public float appearSpeed;

        public Enemy GetEnemy(string name)
        {
            // Compares asset names and returns the first match, or null when none matches.
            return enemies.Find(enemy => enemy.name == name);
        }
    }
}
