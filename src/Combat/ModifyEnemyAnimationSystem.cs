/*
 * Applies the configured appear speed to enemy views. When an entity holds both Actor and Enemy,
 * the EnemyAnimationBehaviour on its view's root GameObject gets AppearMultiplier from
 * EnemiesConfig.appearSpeed. Replacing Actor fires the collector again, so a new view receives the
 * multiplier as well.
 */
using Entitas;
using Zalvevex.Animations;
using System.Collections.Generic;
using Entitas.Unity;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    public class ModifyEnemyAnimationSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] private readonly EnemiesConfig enemies;
        
        private readonly Contexts _contexts;

        public ModifyEnemyAnimationSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Actor, CoreMatcher.Enemy));
        }

        protected override bool Filter(CoreEntity entity)
		{
			return entity.hasActor && entity.isEnemy;
		}

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                // GetComponent looks only at the root object, not its children.
                EnemyAnimationBehaviour beh = e.actor.instance.GetGameObject().GetComponent<EnemyAnimationBehaviour>();

                if (beh == null)
                {
                    return;
                }
                
                e.actor.instance.GetGameObject().GetComponent<EnemyAnimationBehaviour>().AppearMultiplier = enemies.appearSpeed;
            }
        }
    }
}
