/*
 * Groups the extra-life, immortality and invincibility configs; EffectInstaller binds it.
 */
using UnityEngine;

namespace Zalvevex.Effect
{
    [CreateAssetMenu(menuName = "Effect/EffectsConfig")]
    public class EffectsConfig : ScriptableObject
    {
        public BasicEffectConfig ExtraLifeConfig;
        public BasicEffectConfig ImmortalityConfig;
        public BasicEffectConfig InvincibilityConfig;
    }
}
