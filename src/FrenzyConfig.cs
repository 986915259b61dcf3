/*
 * Tuning asset holding how many seconds a frenzy countdown lasts after a kill and the highest
 * frenzy level.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Frenzy/Config")]
    public class FrenzyConfig : ScriptableObject
    {
        public float timeToLevel;
        public int maxLevel;
    }
}
