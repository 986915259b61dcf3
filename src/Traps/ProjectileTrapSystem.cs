/*
 * Runs the life of projectiles fired by traps. A projectile core entity is made for each
 * projectile trap tile when the tile gets its actor; once its object exists and the player stands
 * in the same row or column with a clear path, a schedule entity is created and the trap alerts.
 * The projectile launches when the player's summed x and z position passes the scheduled
 * threshold, taking its speed from the player's. Each frame grounded projectiles settle onto or
 * sink into their tile, projectiles off the map are destroyed, schedules are dropped on leaving
 * Gameplay and all projectiles are cleared on entering PreGameplay.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Zalvevex;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Sound;
using Zalvevex.UI;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps
{
    public class ProjectileTrapSystem : InjectableFeature
    {
        /// <summary>
        /// Systems run in the order added, so a schedule made by ScheduleStartProjectileSystem is
        /// already in the group that StartProjectileSystem walks later in the same pass.
        /// </summary>
        public ProjectileTrapSystem(Contexts contexts) : base() {
            Add(new InitProjectileTrapSystem(contexts));
            Add(new ScheduleStartProjectileSystem(contexts));
            Add(new StartProjectileSystem(contexts));
            Add(new StopProjectileOnFallingTileSystem(contexts));
            Add(new GroundProjectileSystem(contexts));
            Add(new DestroyProjectileOnMapLeftSystem(contexts));
            Add(new CancelScheduledProjectilesSystem(contexts));
            Add(new CleanProjectilesSystem(contexts));
        }
    }

    public class InitProjectileTrapSystem : ReactiveSystem<TilesEntity>
    {
        [Inject]
        private readonly ComponentCache _componentCache;

        [Inject]
        private readonly ProjectileTrapService _trapService;

        public InitProjectileTrapSystem(Contexts contexts) : base(contexts.tiles) { }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            return context.CreateCollector(TilesMatcher.AllOf(
                TilesMatcher.Actor, TilesMatcher.ProjectileTrap
            ).Added());
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.hasActor && entity.hasProjectileTrap;
        }

        protected override void Execute(List<TilesEntity> entities) {
            foreach (var entity in entities) {
                CreateProjectile(entity);
            }
        }

        private void CreateProjectile(TilesEntity entity) {
            _trapService.CreateProjectile(entity);            
        }
    }

    public class ProjectileTrapService
    {
        [Inject]
        private readonly Contexts _contexts;

        /// <summary>
        /// Two kinds of source are handled: a ProjectileTrap tile gets a random config from its
        /// tile and the rolling flag but no velocity, so it waits for the scheduling systems, while
        /// a tile with TrapTile and TrapId is cast to RemoteShooterTrapTile and gets that tile's
        /// projectile and velocity at once. A tile matching neither still yields an entity with
        /// position, scale and coords but no Projectile component. The source tile must have a
        /// position.
        /// </summary>
        public CoreEntity CreateProjectile(TilesEntity entity) {
            var projectile = _contexts.core.CreateEntity();


            if (entity.hasProjectileTrap) {
                var projectileTile = entity.projectileTrap.trapTile;
                var config = projectileTile.GetProjectile();
                config.Create(projectile);
                projectile.isRollingProjectile = true;
            } else if (entity.hasTrapTile && entity.hasTrapId) {
                var remoteShooter = (RemoteShooterTrapTile)entity.trapTile.instance;
                var config = remoteShooter.projectile;
                config.Create(projectile);
                projectile.AddVelocity(remoteShooter.projectileVelocity);
            }


            projectile.AddPosition(entity.position.value);
            projectile.AddScale(Vector3.one);
            // Coords come from rounding x and z, e.g. position (2.6, 0, -0.4) gives (3, 0);
            // Mathf.RoundToInt sends .5 to the even integer, so 2.5 gives 2.
            projectile.AddTileCoords(
                Mathf.RoundToInt(entity.position.value.x), Mathf.RoundToInt(entity.position.value.z)
            );

            if (entity.hasDamageType) {
                projectile.AddDamageType(entity.damageType.value);
            }

            return projectile;
        }

    }

    public class CancelScheduledProjectilesSystem : ExitGameStateSystem
    {
        private IGroup<CoreEntity> _group;

        public CancelScheduledProjectilesSystem(Contexts contexts) : base(contexts, GameState.Gameplay) {
            _group = contexts.core.GetGroup(CoreMatcher.ScheduledStartProjectile);
        }

        /// <summary>
        /// Flags every pending launch for destruction when Gameplay ends, so none fires later; the
        /// projectiles themselves remain.
        /// </summary>
        protected override void OnExit(GameState current) {
            foreach (var projectile in _group) {
                projectile.flagDestroy = true;
            }
        }
    }

    public class CleanProjectilesSystem : EnterGameStateSystem
    {
        private IGroup<CoreEntity> _group;

        public CleanProjectilesSystem(Contexts contexts) : base(contexts, GameState.PreGameplay) {
            _group = contexts.core.GetGroup(CoreMatcher.Projectile);
        }

        /// <summary>
        /// Entering PreGameplay flags every projectile entity, launched or not, for destruction.
        /// </summary>
        protected override void OnEnter(GameState current) {
            foreach (var projectile in _group) {
                projectile.flagDestroy = true;
            }
        }
    }

    public class DestroyProjectileOnMapLeftSystem : ReactiveSystem<CoreEntity>
    {
        [Inject]
        private readonly TilePositionIndex _tileIndex;

        public DestroyProjectileOnMapLeftSystem(Contexts contexts) : base(contexts.core) { }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(
                    CoreMatcher.TileCoords, CoreMatcher.Projectile
                )
            );
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.hasProjectile && entity.hasTileCoords;
        }

        protected override void Execute(List<CoreEntity> entities) {
            foreach (var projectile in entities) {
                if (DoesProjectileLeftMap(projectile)) {
                    projectile.flagDestroy = true;
                }
            }
        }

        /// <summary>
        /// Runs whenever a projectile's tile coords are set; coords with no tile entity in the
        /// index count as off the map.
        /// </summary>
        private bool DoesProjectileLeftMap(CoreEntity entity) {
            return _tileIndex.Get(entity.tileCoords.x, entity.tileCoords.y) == null;
        }
    }

    public class GroundProjectileSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly TilePositionIndex _tilesIndex;
        [Inject]
        private readonly DamageTypeConfig _damageTypeConfig;

        private float _dt;
        private IGroup<CoreEntity> _projectiles;

        public GroundProjectileSystem(Contexts contexts) {
            _contexts = contexts;
            _projectiles = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Projectile, CoreMatcher.Grounded));
        }

        /// <summary>
        /// Unlike the reactive systems this runs every frame, moving each grounded projectile by 3
        /// units per second scaled by the frame time.
        /// </summary>
        public void Execute() {
            _dt = Time.deltaTime;
            foreach (var projectile in _projectiles) {
                GroudProjectile(projectile);
            }
        }

        /// <summary>
        /// Over a tile whose damage type is fall or drown damage the projectile keeps sinking with
        /// no floor. Elsewhere it descends toward the tile's y without passing it, e.g. y 1.0 over
        /// a tile at 0 with dt 0.02 becomes 0.94, and a projectile at or below the tile is set to
        /// the tile's y. Outside any tile it is left where it is.
        /// </summary>
        private void GroudProjectile(CoreEntity projectile) {
            var tile = _tilesIndex.Get(projectile.position.value);
            if (tile == null) { return; }

            var p = projectile.position.value;
            if (tile.hasDamageType && (_damageTypeConfig.IsFallDamage(tile.damageType.value) || _damageTypeConfig.IsDrownDamage(tile.damageType.value))) {
                p.y -= 3 * _dt;
            } else {
                if (p.y > tile.position.value.y) {
                    p.y = Mathf.Max(tile.position.value.y, p.y - 3 * _dt);
                } else {
                    p.y = tile.position.value.y;
                }
            }
            projectile.ReplacePosition(p);
        }
    }

    public class ScheduleStartProjectileSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly TrapPositionIndex _trapIndex;
        [Inject]
        private readonly EnemyPositionIndex _enemyIndex;
        [Inject]
        private readonly TilePositionIndex _tilesIndex;
        [Inject]
        private readonly ComponentCache _componentCache;

        private IGroup<CoreEntity> _Projectiles;
        private IGroup<CoreEntity> _scheduledProjectiles;

        public ScheduleStartProjectileSystem(Contexts contexts) : base(contexts.core) {
            _contexts = contexts;
            // Only projectiles whose object exists: ActorSystem instantiates the ones created this frame later.
            _Projectiles = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Projectile, CoreMatcher.Actor));
            _scheduledProjectiles = contexts.core.GetGroup(CoreMatcher.ScheduledStartProjectile);
        }

        /// <summary>
        /// Re-evaluated each time the player's tile coords change; the collected entities are not
        /// used, and the single player entity is read directly.
        /// </summary>
        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(
                    CoreMatcher.Player, CoreMatcher.TileCoords
                )
            );
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.isPlayer && entity.hasTileCoords;
        }

        protected override void Execute(List<CoreEntity> entities) {
            var player = _contexts.core.playerEntity;
            // Projectiles that already have a velocity, which includes each remote shooter
            // projectile from ProjectileTrapService, are not scheduled here.
            foreach (var Projectile in _Projectiles) {
                // Projectile already launched, or its launch already scheduled
                if (Projectile.hasVelocity || IsScheduled(Projectile)) { continue; }

                // Evaluates if the player is on the same tile as the projectile (vertically or horizontally)
                var direction = GetProjectileStartDirection(Projectile, player);

                if (!direction.Equals(Vector3.zero))
                {
                    ScheduleProjectileStart(Projectile, direction, player.position.value);
                }
            }
        }

        /// <summary>
        /// Returns the axis direction from projectile to player when they share a column (x) or row
        /// (y), else zero. Every tile strictly between them must exist, not be deadly and hold no
        /// enemy; the player's tile is not checked. Example: projectile (2,5) and player (2,1) give
        /// Vector3.back, checking (2,4), (2,3) and (2,2).
        /// </summary>
        private Vector3 GetProjectileStartDirection(CoreEntity Projectile, CoreEntity player)
        {
            Vector3 direction;
            // Check if the projectile is on the same column/row as the player and set the 
            // direction accordingly
            if (Projectile.tileCoords.x == player.tileCoords.x)
            {
                direction = Projectile.tileCoords.y >= player.tileCoords.y ? Vector3.back : Vector3.forward;
            }
            else if(Projectile.tileCoords.y == player.tileCoords.y)
            {
                direction = Projectile.tileCoords.x >= player.tileCoords.x ? Vector3.left : Vector3.right;
            }
            else
            {
                return Vector3.zero;
            }

            var current = new Vector3(Projectile.tileCoords.x, 0, Projectile.tileCoords.y);
            var destination = new Vector3(player.tileCoords.x, 0, player.tileCoords.y);
            current += direction;
            // Coords are whole numbers, so stepping one unit at a time reaches the destination
            // exactly and the Equals test ends the walk.
            while (!current.Equals(destination))
            {
                if (!IsTileEmpty(_tilesIndex.Get(current)))
                {
                    return Vector3.zero;
                }

                current += direction;
            }

            return direction;
        }

        /// <summary>
        /// The threshold is the player's current x + z plus the config's startDelay: at (3, 0, 4)
        /// with startDelay 1.5 it is 8.5, and StartProjectileSystem fires once x + z exceeds it.
        /// Replace on a fresh entity acts as an add. The trap's ITrapBehaviour on the projectile's
        /// object is alerted right away.
        /// </summary>
        private void ScheduleProjectileStart(CoreEntity Projectile, Vector3 direction, Vector3 playerPosition)
        {
            _contexts.core.CreateEntity().ReplaceScheduledStartProjectile(
                Projectile.actor.instance, direction, playerPosition.x + playerPosition.z + Projectile.projectile.config.startDelay
            );

            // Alert trap animation
            var behaviour = _componentCache.GetComponent<ITrapBehaviour>(Projectile.actor.instance.GetGameObject());
            behaviour.Alert();
        }

        /// <summary>
        /// Matches by actor reference, scanning every pending schedule.
        /// </summary>
        private bool IsScheduled(CoreEntity Projectile) {
            foreach (var scheduled in _scheduledProjectiles) {
                if (scheduled.scheduledStartProjectile.actor == Projectile.actor.instance) { return true; }
            }
            return false;
        }

        /// <summary>
        /// A missing tile counts as blocking, as does a deadly one or one holding an enemy.
        /// </summary>
        private bool IsTileEmpty(TilesEntity tile) {
            return tile != null && !tile.isDeadly && _enemyIndex.Get(tile.tileCoords) == null;
        }
    }

    public class StartProjectileSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly ComponentCache _componentCache;

        private IGroup<CoreEntity> scheduledProjectiles;

        public StartProjectileSystem(Contexts contexts) : base(contexts.core) {
            _contexts = contexts;
            scheduledProjectiles = contexts.core.GetGroup(CoreMatcher.ScheduledStartProjectile);
        }

        /// <summary>
        /// Checked whenever the player's position changes, each schedule being tested against the
        /// player's current x + z.
        /// </summary>
        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(
                    CoreMatcher.Player, CoreMatcher.Position
                )
            );
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.isPlayer && entity.hasPosition;
        }

        protected override void Execute(List<CoreEntity> entities) {
            var player = _contexts.core.playerEntity;
            foreach (var projectile in scheduledProjectiles) {
                if (!IsProjectileReady(projectile, player)) { continue; }
                StartProjectile(projectile);
            }
        }

        private bool IsProjectileReady(CoreEntity projectile, CoreEntity player) {
            return player.position.value.x + player.position.value.z > projectile.scheduledStartProjectile.distanceNeeded;
        }

        /// <summary>
        /// Nothing happens when the schedule's actor is gone or flagged for destruction. Otherwise
        /// speed is the player's speed times velocityFactor, e.g. 4 × 1.5 = 6; with a positive
        /// acceleration the projectile starts at 0 and accelerates up to 6 instead of moving at 6
        /// at once. The trap behaviour is enabled, the projectile behaviour gets the same direction
        /// and speed, and the schedule is flagged so it fires only once.
        /// </summary>
        protected void StartProjectile(CoreEntity entity) {
            var actor = _contexts.core.GetEntityWithActor(entity.scheduledStartProjectile.actor);
            if (actor == null || actor.flagDestroy) { return; }

            // Set the movement direction to the current known direction
            var direction = entity.scheduledStartProjectile.direction;
            actor.ReplaceMovementDirection(direction);

            var baseVelocity = _contexts.core.playerEntity.speed.value;
            var velocity = baseVelocity * actor.projectile.config.velocityFactor;

            if (actor.projectile.config.acceleration > 0) {
                actor.ReplaceVelocity(0);
                actor.ReplaceAcceleration(actor.projectile.config.acceleration);
                actor.ReplaceMaxVelocity(velocity);
            } else {
                actor.ReplaceVelocity(velocity);
            }

            // Trigger the trap behaviour
            var go = actor.actor.instance.GetGameObject();
            var behaviour = _componentCache.GetComponent<ITrapBehaviour>(go);
            behaviour.Enable();

            // Notify the projectile spawner to start the projectile
            var projectileBehaviour = _componentCache.GetComponent<IProjectileBehaviour>(go);
            projectileBehaviour.StartProjectile(direction, velocity);

            entity.flagDestroy = true;
        }
    }
}
