/*
 * Drives cycle traps that alternate between on and off. When the game enters Gameplay, each cycle
 * trap tile without a timer is set up through CycleTrapService, and traps spawned during Gameplay
 * are set up as their actor appears. Each added RequestTrapStateChange is seen by several systems:
 * one switches the trap behaviour on or off, one starts a timer lasting the on or off cycle count
 * times the cycle time, one schedules an alert before a long off phase, and one removes the
 * request. Removing a scheduled alert indicator makes the behaviour play Alert, and entering
 * GameOver disables every behaviour.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;

namespace Zalvevex.Traps.CycleTrap
{
    public class InitOnGameplayStartSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<TilesEntity> _traps;

        [Inject] private readonly CycleTrapService _cycleTrapService;

        public InitOnGameplayStartSystem(Contexts contexts) : base(contexts.meta) {
            _traps = contexts.tiles.GetGroup(TilesMatcher.CycleTrapTile);
        }

        /// <summary>
        /// The collector sees GameState being added or replaced, so this runs on each state change;
        /// Filter keeps only changes into Gameplay.
        /// </summary>
        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity) {
            return entity.hasGameState && entity.gameState.current == GameState.Gameplay;
        }

        /// <summary>
        /// The collected meta entities serve only as the trigger; the whole CycleTrapTile group is
        /// scanned once. A tile that already has a timer is skipped, so re-entering Gameplay does
        /// not restart a trap that is still cycling, and a tile without a CycleTrapType is not set
        /// up here.
        /// </summary>
        protected override void Execute(List<MetaEntity> entities) {
            var entitiesCache = _traps.GetEntities();
            foreach (var tile in entitiesCache) {
                if (tile.hasTimer || !tile.hasCycleTrapType) {
                    continue;
                }

                _cycleTrapService.SetUpTrap(tile, true);
            }
        }
    }

    public class InitOnSpawnSystem : ReactiveSystem<TilesEntity>
    {
        private readonly Contexts _contexts;

        [Inject] private readonly CycleTrapService _cycleTrapService;

        public InitOnSpawnSystem(Contexts contexts) : base(contexts.tiles) {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Actor, TilesMatcher.CycleTrapTile));
        }

        protected override bool Filter(TilesEntity entity) {
            // Spawns before Gameplay are rejected here and are picked up by
            // InitOnGameplayStartSystem when the state changes, which passes a different second
            // argument to SetUpTrap.
            return entity.hasActor && entity.hasCycleTrapTile && _contexts.meta.gameState.current == GameState.Gameplay;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                if (entity.hasTimer) {
                    continue;
                }

                _cycleTrapService.SetUpTrap(entity, false);
            }
        }
    }

    /// <summary>
    /// Forwards each requested state to the tile's trap behaviour: true calls Enable and false
    /// calls Disable. Tiles without a TrapBehaviour are filtered out and get no call.
    /// </summary>
    public class NotifyBehaviourSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly BoardConfig _boardConfig;
        
        public NotifyBehaviourSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.RequestTrapStateChange.Added());
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.hasRequestTrapStateChange && entity.hasTrapBehaviour;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                NotifyBehaviour(entity);
            }
        }

        protected void NotifyBehaviour(TilesEntity entity) {
            var trapState = entity.requestTrapStateChange.newTrapState;
            var behaviour = entity.trapBehaviour.instance;
            if (!trapState) {
                behaviour.Disable();
            }
            else {
                behaviour.Enable();
            }
        }
    }

    /// <summary>
    /// Each request system keeps its own collector and re-checks hasRequestTrapStateChange in
    /// Filter, so this removal must run after them in the feature order; run first, it would make
    /// their filters drop the entity and the request would have no effect.
    /// </summary>
    public class RemoveStateRequestSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly BoardConfig _boardConfig;

        public RemoveStateRequestSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.RequestTrapStateChange.Added());
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.hasRequestTrapStateChange;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                entity.RemoveRequestTrapStateChange();
            }
        }
    }

    public class ResetCycleTrapSystem : EnterGameStateSystem
    {
        private readonly IGroup<TilesEntity> _behaviours;
        
        public ResetCycleTrapSystem(Contexts contexts) : base(contexts, GameState.GameOver) {
            _contexts = contexts;
            _behaviours = contexts.tiles.GetGroup(TilesMatcher.TrapBehaviour);
        }

        /// <summary>
        /// Entering GameOver disables every behaviour in the group; entities whose instance is null
        /// are skipped in ResetBehaviour.
        /// </summary>
        protected override void OnEnter(GameState previous) {
            var cachedEntitities = _behaviours.GetEntities();
            foreach (var entity in cachedEntitities) {
                ResetBehaviour(entity);
            }
        }

        protected void ResetBehaviour(TilesEntity entity) {
            if (entity.hasTrapBehaviour && entity.trapBehaviour.instance != null) {
                var behaviour = entity.trapBehaviour.instance;
                behaviour.Disable();
            }
        }
    }

    public class SetupNextTimerSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly CycleTrapService _cyclesTrapService;

        public SetupNextTimerSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.RequestTrapStateChange.Added());
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.hasRequestTrapStateChange && entity.hasCycleTrapTile;
        }

        /// <summary>
        /// Sets how long the new state lasts, unless a timer is already running. Example: switching
        /// on with onCycles 3 and a CycleTime of 0.5 gives a timer of 1.5; switching off with
        /// offCycles 2 gives 1.0.
        /// </summary>
        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                if (entity.hasTimer) { continue; }
                var trapState = entity.requestTrapStateChange.newTrapState;
                var trapTile = entity.cycleTrapTile.instance;
                var cycles = trapState ? trapTile.onCycles : trapTile.offCycles;
                var cycleTime = cycles * _cyclesTrapService.CycleTime();
                entity.AddTimer(cycleTime);
            }
        }
    }

    public class SetupNextAlertSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly CycleTrapService _cyclesTrapService;

        public SetupNextAlertSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.RequestTrapStateChange.Added());
        }

        /// <summary>
        /// Only switches to off are handled here.
        /// </summary>
        protected override bool Filter(TilesEntity entity) {
            return entity.hasRequestTrapStateChange && !entity.requestTrapStateChange.newTrapState &&
                   entity.hasCycleTrapTile;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                ScheduleAlert(entity);
            }
        }

        /// <summary>
        /// An alert is scheduled only when the off phase lasts more than one cycle and none is
        /// pending, with one CycleTime as its value; with offCycles 1 the trap goes back on without
        /// an alert.
        /// </summary>
        protected void ScheduleAlert(TilesEntity e) {
            var trapTile = e.cycleTrapTile.instance;
            if (trapTile != null && trapTile.offCycles > 1 && !e.hasScheduleTrapAlertIndicator) {
                e.AddScheduleTrapAlertIndicator(_cyclesTrapService.CycleTime());
            }
        }
    }

    public class ShowAlertSystem : ReactiveSystem<TilesEntity>
    {
        public ShowAlertSystem(Contexts contexts) : base(contexts.tiles) { }

        /// <summary>
        /// Reacts to removal of ScheduleTrapAlertIndicator, not to its addition.
        /// </summary>
        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.ScheduleTrapAlertIndicator.Removed());
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.hasTrapBehaviour;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var e in entities) {
                // Removal can come with the entity being disabled or flagged for destruction, so
                // those are skipped, and TrapBehaviour is checked again because it may have gone
                // since collection.
                if (!e.isEnabled || e.flagDestroy || !e.hasTrapBehaviour) {
                    continue;
                }
                var trapBehaviour = e.trapBehaviour.instance;
                trapBehaviour.Alert();
            }
        }
    }
}
