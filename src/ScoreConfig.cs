/*
 * Designer-editable asset created from the Score/Config menu, holding base scores plus per-level
 * and boost multipliers for kill and distance scoring.
 */
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Score/Config")]
    public class ScoreConfig : ScriptableObject
    {
        public float baseScoreForKill = 5;
        public float scoreForKillLvlMultiplier = 0.2f;
        public float scoreforKillBoostMultiplier = 0.5f;


        public float baseScoreForDistance = 1;
        public float baseScoreForDistanceLvlMultiplier = 0.2f;
    }

}
