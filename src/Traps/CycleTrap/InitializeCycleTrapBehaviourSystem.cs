/*
 * When a cycle trap tile has both its cycle trap and timer components, tells its trap behaviour
 * object which state to show. A deadly tile is told to Enable. A safe tile whose timer is within
 * one cycle of running out is told to Alert, and any other safe tile is told to Disable. Filter
 * also requires actor and trap behaviour components, so the behaviour instance exists.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps.CycleTrap
{
    public class InitializeCycleTrapBehaviourSystem : ReactiveSystem<TilesEntity>
    {
        [Inject]
        readonly CycleTrapService _cycleTrapService;

        public InitializeCycleTrapBehaviourSystem(Contexts contexts) : base(contexts.tiles)
        {
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(
                TilesMatcher.AllOf(TilesMatcher.CycleTrapTile, TilesMatcher.Timer)
            );
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasActor && entity.hasCycleTrapTile && entity.hasTimer && entity.hasTrapBehaviour;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                NotifyBehaviour(tilesEntity);
            }
        }

        protected void NotifyBehaviour(TilesEntity e)
        {
            var behaviour = e.trapBehaviour.instance;
            var cycleTrapTile = e.cycleTrapTile;
            if (!e.isDeadly)
            {
                // The comparison is inclusive. With CycleTime 0.25 s, a safe tile with timeLeft
                // 0.25 or 0.2 alerts, while one with 0.75 is disabled.
                if (e.hasTimer && e.timer.timeLeft <= _cycleTrapService.CycleTime())
                {
                    behaviour.Alert();
                }
                else
                {
                    behaviour.Disable();
                }
            }
            else
            {
                behaviour.Enable();
            }
        }
    }
}
