/*
 * Drives actor views from two Entitas contexts, tiles and core. Each frame LockPositionSystem
 * first copies a target's Position onto locked core entities. The generic reactive systems then
 * spawn a view through the shared ActorService when a Prefab component arrives, push Position,
 * Rotation and Scale into the IActor view, and hand the GameObject to ObjectPoolService once
 * Destroy is added. Because the systems are generic, they look up component indices per context
 * when they are constructed. Their [Inject] fields are empty until
 * InjectableFeature.IncjectSelfAndChildren has run, so that call has to happen before the first
 * Execute.
 */
using Entitas;
using Zalvevex.Common;
using VacuumShaders.CurvedWorld;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    /// <summary>
    /// Zenject installer whose single ActorService instance is shared by every
    /// InstantiateActorSystem injected from the same container.
    /// </summary>
    public class ActorInstaller : Installer<ActorInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<Zalvevex.Actor.ActorService>().AsSingle();
        }
    }

    /// <summary>
    /// Runs ConstraintSystem before ActorCoreSystem, so positions copied by LockPositionSystem
    /// reach the render systems within the same Execute pass.
    /// </summary>
    public class ActorSystem : InjectableFeature
    {
        public ActorSystem(Contexts contexts)
        {
            Add(new Zalvevex.Actor.ConstraintSystem(contexts));
            Add(new Zalvevex.Actor.ActorCoreSystem(contexts));
        }
    }
}

namespace Zalvevex.Actor
{
    /// <summary>
    /// Marks a core entity to follow another entity's position every frame; target is held by
    /// interface reference and may be null.
    /// </summary>
    [Core]
    public class LockPositionComponent : IComponent
    {
        public IPositionEntity target;
    }

    public class ConstraintSystem : InjectableFeature
    {
        public ConstraintSystem(Contexts contexts)
        {
            Add(new LockPositionSystem(contexts));
        }
    }

    /// <summary>
    /// Runs on every Execute rather than reacting to changes, so each locked entity is re-synced
    /// every frame no matter which system moved the target.
    /// </summary>
    public class LockPositionSystem : IExecuteSystem
    {
        private readonly IGroup<CoreEntity> _group;

        public LockPositionSystem(Contexts contexts)
        {
            // The group holds core entities that have both Position and LockPosition, and Entitas
            // keeps it current as those components come and go.
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Position, CoreMatcher.LockPosition));
        }

        public void Execute()
        {
            foreach (var entity in _group)
            {
                LockPosition(entity);
            }
        }

        private void LockPosition(CoreEntity entity)
        {
            var target = entity.lockPosition.target;
            // A null target, or a target that no longer has Position, leaves the entity where it
            // is.
            if(target == null || !target.hasPosition)
            {
                return;
            }
            // Replace always installs a new component instance even if the value is equal, so
            // reactive systems watching Position, such as RenderActorPositionSystem, collect the
            // locked entity every frame.
            entity.ReplacePosition(target.position.value);
        }
    }

    public class ActorCoreSystem : InjectableFeature
    {
        public ActorCoreSystem(Contexts contexts)
        {
            //Actor logic
            Add(new InstantiateActorSystem<TilesEntity>(contexts.tiles));
            // Instantiation runs before the render systems and destruction runs last, each once
            // per context, so tiles and core entities go through the same generic code in the same
            // order.
            Add(new InstantiateActorSystem<CoreEntity>(contexts.core));
            Add(new RenderActorPositionSystem<TilesEntity>(contexts.tiles));
            Add(new RenderActorPositionSystem<CoreEntity>(contexts.core));
            Add(new RenderActorRotationSystem<CoreEntity>(contexts.core));
            Add(new RenderActorRotationSystem<TilesEntity>(contexts.tiles));
            Add(new RenderActorScaleSystem<CoreEntity>(contexts.core));
            Add(new RenderActorScaleSystem<TilesEntity>(contexts.tiles));

            Add(new DestroyActorSystem<TilesEntity>(contexts.tiles));
            Add(new DestroyActorSystem<CoreEntity>(contexts.core));
        }
    }

    /// <summary>
    /// Hands an actor's GameObject to ObjectPoolService when its entity has both DestroyComponent
    /// and ActorComponent; it does not remove components or the entity itself.
    /// </summary>
    public class DestroyActorSystem<T> : ReactiveSystem<T> where T : class, IEntity, new()
    {
        private readonly int                _destroyId;
        private readonly int                _actorId;
        [Inject]
        private readonly ObjectPoolService  _objectPoolService;  

        public DestroyActorSystem(IContext<T> context) : base(context)
        {
            // Indices are resolved per context because the same component type can sit at
            // different indices in tiles and core; a type the context does not register yields -1.
            _destroyId = context.IndexOfComponentType<T, DestroyComponent>();
            _actorId = context.IndexOfComponentType<T, ActorComponent>();
        }

        protected override ICollector<T> GetTrigger(IContext<T> context)
        {
            // The collector fires when an entity enters the AllOf(Destroy, Actor) group, that is,
            // when whichever of the two arrives second is added.
            return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<T, DestroyComponent>(), context.IndexOfComponentType<T, ActorComponent>()));
        }

        protected override bool Filter(T entity)
        {
            // Collected entities can lose components between collection and Execute, so both are
            // checked again here.
            return entity.HasComponent(_destroyId) && entity.HasComponent(_actorId);
        }

        protected override void Execute(System.Collections.Generic.List<T> entities)
        {
            foreach (var entity in entities)
            {
                var actor = (ActorComponent) entity.GetComponent(_actorId);
                var gameObject = actor.instance.GetGameObject();
                _objectPoolService.Destroy(gameObject);
            }
        }
    }

    public class InstantiateActorSystem<T> : ReactiveSystem<T> where T : class, IEntity, new()
    {
        /// <summary>
        /// Filled by Zenject through InjectableFeature; it is null before injection, so an Execute
        /// that runs earlier fails on it.
        /// </summary>
        [Inject]
        private readonly ActorService   _actorService;
        private readonly IContext<T>    _context;
        private readonly int            _prefabComponentId;

        public InstantiateActorSystem(IContext<T> context) : base(context)
        {
            _context = context;
            _prefabComponentId = _context.IndexOfComponentType<T, PrefabComponent>();
        }

        protected override ICollector<T> GetTrigger(IContext<T> context)
        {
            // Entitas treats a replaced component as the entity re-entering the group, so
            // replacing PrefabComponent spawns again, just as adding it does.
            return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<T, PrefabComponent>()));
        }

        protected override bool Filter(T entity)
        {
            return entity.HasComponent(_prefabComponentId);
        }

        protected override void Execute(System.Collections.Generic.List<T> entities)
        {
            foreach (var entity in entities)
            {
                SpawnPrefab(entity);
            }
        }

        private void SpawnPrefab(T entity)
        {
            var prefab = (PrefabComponent) entity.GetComponent(_prefabComponentId);
            _actorService.AddActorFromPrefab(entity, prefab.value);
        }
    }

    /// <summary>
    /// Writes Position to the actor view whenever an entity that has both Actor and Position enters
    /// that group or has either component replaced.
    /// </summary>
    public class RenderActorPositionSystem<T> : ReactiveSystem<T> where T : class, IEntity, new()
    {
        private readonly int _actorId;
        private readonly int _positionId;

        public RenderActorPositionSystem(IContext<T> context) : base(context)
        {
            _positionId = context.IndexOfComponentType<T, PositionComponent>();
            _actorId = context.IndexOfComponentType<T, ActorComponent>();
        }

        protected override ICollector<T> GetTrigger(IContext<T> context)
        {
            return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<T, ActorComponent>(), context.IndexOfComponentType<T, PositionComponent>()));
        }

        protected override bool Filter(T entity)
        {
            return entity.HasComponent(_positionId) && entity.HasComponent(_actorId);
        }

        protected override void Execute(System.Collections.Generic.List<T> entities)
        {
            foreach (var entity in entities)
            {
                var actor                   = (ActorComponent) entity.GetComponent(_actorId);
                actor.instance.SetPosition(GetCorrectedPosition(entity));
            }
        }

        /// <summary>
        /// Only a CoreEntity with flagCurvedWorldCorrect set is bent; a TilesEntity fails the
        /// as-cast to CoreEntity, and an unflagged core entity fails the flag check, so both keep
        /// the raw Position value.
        /// </summary>
        protected Vector3 GetCorrectedPosition(T entity)
        {
            var  positionComponent               = (PositionComponent) entity.GetComponent(_positionId);
            var  position                        = positionComponent.value;
            var  coreEntity                      = entity as CoreEntity;
            bool entityShouldCorrectStaticShader = coreEntity != null && coreEntity.flagCurvedWorldCorrect;
            if (entityShouldCorrectStaticShader)
            {
                position = CorrectedPosition(position);
            }
            return position;
        }

        protected Vector3 CorrectedPosition(Vector3 position)
        {
            // Uses the global CurvedWorld_Controller.get instance with the Universal bend type, so
            // a controller must exist whenever a flagged entity is rendered.
            return VacuumShaders.CurvedWorld.CurvedWorld_Controller.get.TransformPoint(position, BEND_TYPE.Universal);
        }
    }

    /// <summary>
    /// RotationComponent.forward is a direction vector applied as the transform's forward, not a
    /// set of Euler angles.
    /// </summary>
    public class RenderActorRotationSystem<T> : ReactiveSystem<T> where T : class, IEntity, new()
    {
        private readonly int _actorId;
        private readonly int _rotationId;

        public RenderActorRotationSystem(IContext<T> context) : base(context)
        {
            _actorId = context.IndexOfComponentType<T, ActorComponent>();
            _rotationId = context.IndexOfComponentType<T, RotationComponent>();
        }

        protected override ICollector<T> GetTrigger(IContext<T> context)
        {
            return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<T, ActorComponent>(), context.IndexOfComponentType<T, RotationComponent>()));
        }

        protected override bool Filter(T entity)
        {
            return entity.HasComponent(_actorId) && entity.HasComponent(_rotationId);
        }

        protected override void Execute(System.Collections.Generic.List<T> entities)
        {
            foreach (var entity in entities)
            {
                UpdateRotation(entity);
            }
        }

        private void UpdateRotation(T entity)
        {
            var rotation = (RotationComponent) entity.GetComponent(_rotationId);
            var actor = (ActorComponent) entity.GetComponent(_actorId);
            actor.instance.SetRotation(rotation.forward);
        }
    }

    /// <summary>
    /// ScaleComponent.value goes to localScale, so the scale is relative to the parent transform.
    /// </summary>
    public class RenderActorScaleSystem<T> : ReactiveSystem<T> where T : class, IEntity, new()
    {
        private readonly int _actorId;
        private readonly int _scaleId;

        public RenderActorScaleSystem(IContext<T> context) : base(context)
        {
            _scaleId = context.IndexOfComponentType<T, ScaleComponent>();
            _actorId = context.IndexOfComponentType<T, ActorComponent>();
        }

        protected override ICollector<T> GetTrigger(IContext<T> context)
        {
            return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<T, ActorComponent>(), context.IndexOfComponentType<T, ScaleComponent>()));
        }

        protected override bool Filter(T entity)
        {
            return entity.HasComponent(_scaleId) && entity.HasComponent(_actorId);
        }

        protected override void Execute(System.Collections.Generic.List<T> entities)
        {
            foreach (var entity in entities)
            {
                var actor = (ActorComponent) entity.GetComponent(_actorId);
                actor.instance.SetScale(((ScaleComponent) entity.GetComponent(_scaleId)).value);
            }
        }
    }
}
