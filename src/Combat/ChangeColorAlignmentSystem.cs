/*
 * Paints enemy views by colour alignment. The collector fires when an entity comes to hold Enemy,
 * ColorAlignment and Actor together, and again when one of them is replaced. Each
 * ColoredElementBehaviour under the view then gets the killable or non-killable enemy material.
 * Each ColoredParticleBehaviour gets the friendly or hostile particle material. The choice depends
 * only on whether the enemy's alignment equals the player entity's alignment at the moment of the
 * call.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    public class ChangeColorAlignmentSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] private readonly BoardService _tileService;
        [Inject] private readonly BiomeService _biomeService;
        [Inject] public DamageType defaultDamageType;

        [Inject] private readonly MaterialsSet _materials;
        
        private readonly Contexts _contexts;
        
        public ChangeColorAlignmentSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.ColorAlignment, CoreMatcher.Actor));
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.isEnemy && entity.hasColorAlignment && entity.hasActor;
        }

        protected override void Execute(List<CoreEntity> entities) {
            ColorSchema colorSchema = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.CurrentColors;    
            
            foreach (var e in entities) {
                ChangeColor(e, colorSchema);
            }
        }

        private void ChangeColor(CoreEntity entity, ColorSchema currentColorSchema)
        {
            // Equal alignment selects the killable material. SpawnEnemySystem gives an enemy the
            // player's own alignment when it rolls that enemy as defeatable.
            Material material = entity.colorAlignment.value == _contexts.core.playerEntity.colorAlignment.value
                ? _materials.killableEnemy
                : _materials.nonkillableEnemy;
            
            // GetComponentsInChildren searches the root object and its active children only, so
            // inactive parts keep whatever material they had.
            var coloredElements =
                    entity.actor.instance.GetGameObject().GetComponentsInChildren<ColoredElementBehaviour>();

            foreach (var coloredElement in coloredElements)
            {
                coloredElement.SetColor(material);
            }
            
            // Particles use the same alignment test but a separate pair of materials, so the two
            // branches must agree on which case counts as friendly.
            material = entity.colorAlignment.value == _contexts.core.playerEntity.colorAlignment.value
                ? _materials.friendlyParticle
                : _materials.hostileParticle;
            
            coloredElements =
                entity.actor.instance.GetGameObject().GetComponentsInChildren<ColoredParticleBehaviour>();

            foreach (var coloredElement in coloredElements)
            {
                coloredElement.SetColor(material);
            }
        }
    }
}
