/*
 * ScriptableObject that identifies one kind of damage and carries a name for analytics.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    [CreateAssetMenu(menuName = "Combat/DamageType")]
    public class DamageType : ScriptableObject
    {
        public string tdAnalyticsName;
    }
}
