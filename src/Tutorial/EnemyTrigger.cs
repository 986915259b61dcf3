/*
 * Tutorial trigger asset that, once injected, registers itself as an enemy-focused listener on a
 * new core entity. It fires Notify each time an enemy is focused.
 */
using Zalvevex.Combat;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Enemy Focused Trigger")]
    public class EnemyTrigger : Trigger, IEnemyFocusedListener
    {
        [Inject]
        void Init(Contexts contexts)
        {
            var entity = contexts.core.CreateEntity();
            entity.AddEnemyFocusedListener(this);
        }

        public void EnemyFocused()
        {
            Notify();
        }
    }
}
