/*
 * Steps entities along stored paths. ExecutePathSystem, whenever a step timer is missing or has
 * run out, restarts the timer and the exposition countdown and sets a movement destination from
 * the current path point. That destination passes through the destination feature, and the start
 * point recorded there triggers UpdatePathSystem, which advances the index, reverses the path or
 * removes it. AlertBeforeExecutePathSystem counts exposition timers down and warns listeners once
 * each countdown ends.
 */
using Entitas;
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Movement
{
    public class PathSystem : InjectableFeature
    {
        public PathSystem(Contexts contexts)
        {
            Add(new ExecutePathSystem(contexts));
            Add(new UpdatePathSystem(contexts));
            Add(new AlertBeforeExecutePathSystem(contexts));
        }
    }

    class AlertBeforeExecutePathSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;
        private readonly IGroup<CoreEntity> _alerts;
        private readonly IGroup<CoreEntity> _listeners;

        public AlertBeforeExecutePathSystem(Contexts contexts)
        {
            _contexts = contexts;
            _alerts = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Path, CoreMatcher.MoveExposition, CoreMatcher.MoveExpositionTimer));
            // Listeners flagged for destruction are excluded.
            _listeners = _contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.PathExpositionListener).NoneOf(CoreMatcher.Destroy));
        }

        public void Execute()
        {
            // GetEntities gives an array snapshot, so removing the timer below, which drops the
            // entity from this group, does not disturb the loop.
            foreach(var alert in _alerts.GetEntities())
            {
                // The field is changed in place rather than replaced, so no component events fire
                // for each tick.
                alert.moveExpositionTimer.time -= UnityEngine.Time.deltaTime;
                // Listeners are warned once per countdown; the timer is then removed, and
                // ExecutePathSystem adds it again on the next step.
                if(alert.moveExpositionTimer.time <= 0)
                {
                    foreach(var listener in _listeners.GetEntities())
                    {
                        listener.pathExpositionListener.listener.OnBeforePathMoving(alert);
                    }
                    alert.RemoveMoveExpositionTimer();
                }
            }
        }
    }

    internal class ExecutePathSystem : IExecuteSystem
    {
        [Inject] private readonly BoardService _boardService;

        private readonly Contexts _contexts;
        private readonly IGroup<CoreEntity> _paths;

        public ExecutePathSystem(Contexts contexts)
        {
            _contexts = contexts;
            _paths = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Path, CoreMatcher.MoveDelay, CoreMatcher.Position));
        }

        public void Execute()
        {
            foreach (var entity in _paths.GetEntities()) {
                // Fires on an entity's first pass, when it has no timer, or once the timer has run
                // out; this system only resets the timer and does not count it down.
                if (!entity.hasTimer || entity.timer.timeLeft <= 0)
                {
                    entity.ReplaceTimer(entity.moveDelay.delay);

                    // The exposition countdown restarts with each step, so listeners are warned
                    // exposition.delay after every step begins.
                    if (entity.hasMoveExposition)
                    {
                        entity.ReplaceMoveExpositionTimer(entity.moveExposition.delay);
                    }

                    Vector3 destination = _boardService.GetAdjentTilePosition(
                        entity.position.value,
                        entity.path.points[entity.path.state]);

                    // The exact float comparison moves the entity to the destination height first,
                    // so the tween that follows runs on the horizontal plane.
                    if (entity.position.value.y != destination.y)
                    {
                        Vector3 pos = entity.position.value;
                        pos.y = destination.y;
                        entity.ReplacePosition(pos);
                    }

                    // Add rather than Replace requires the previous destination to be gone, which
                    // CheckDestinationsSystem does when the movement tween finishes.
                    entity.AddMovementDestination(destination);
                }
            }
        }
    }
    
    /// <summary>
    /// Advances the path index once per step, triggered by the start point that
    /// UpdatePreviousDestinationSystem records.
    /// </summary>
    internal class UpdatePathSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<CoreEntity> _paths;

        public UpdatePathSystem(Contexts contexts) : base(contexts.core)
        {
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.PreviousMovementDestination);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasPreviousMovementDestination && entity.hasPath && entity.hasPosition;
        }

        protected override void Execute(System.Collections.Generic.List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Vector3.Equals compares exactly, so the index only moves while the recorded
                // start point still matches the current position.
                if (entity.previousMovementDestination.value.Equals(entity.position.value))
                {
                    // With 3 points and direction +1 the index goes 0 to 1 to 2; at index 2
                    // neither segment test holds, so the path reverses or ends.
                    bool nextSegment = entity.path.direction > 0 && entity.path.state < entity.path.points.Length - 1;
                    bool prevSegment = entity.path.direction < 0 && entity.path.state >= 1;

                    if (nextSegment || prevSegment)
                    {
                        // State is changed in place without a Replace, so no event fires;
                        // ExecutePathSystem reads the new index on its next step.
                        entity.path.state += entity.path.direction;
                    }
                    else if (entity.path.looped)
                    {
                        RevertPath(entity);
                    }
                    else
                    {
                        // Without a path the entity leaves ExecutePathSystem's group and stops
                        // stepping.
                        entity.RemovePath();
                    }
                }
            }
        }
        
        /// <summary>
        /// Negates every point and flips the direction, keeping the index at the end just reached,
        /// so the next steps retrace the path: points [a,b] at index 1 with direction +1 become
        /// [-a,-b] at index 1 with direction -1, giving moves -b, then -a, after which it reverses
        /// again back to [a,b] from index 0.
        /// </summary>
        protected void RevertPath(CoreEntity entity)
        {
            var newPoints = new Vector3[entity.path.points.Length];
            for (int x = 0; x < entity.path.points.Length; x++)
            {
                newPoints[x] = -entity.path.points[x];
            }

            int newState = entity.path.direction > 0 ? entity.path.points.Length - 1 : 0;
            entity.ReplacePath(
                entity.path.looped,
                newState,
                -entity.path.direction,
                newPoints);
        }
    }
}
