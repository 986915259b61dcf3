using Entitas;
using UnityEngine;

namespace Zalvevex.Timer
{
    /// <summary>
    /// Each frame takes Time.deltaTime off every timer in the group. A timer at 0 or less is
    /// removed; otherwise it is replaced, which the alert systems read as a tick.
    /// </summary>
    public class UpdateTimersSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity, ITimerEntity
    {
        private readonly IGroup<TEntity> _timers;

        public UpdateTimersSystem(IGroup<TEntity> timers)
        {
            _timers = timers;
        }

        public void Execute()
        {
            var dt = Time.deltaTime;

            // A copy, because removing a timer takes the entity out of the group.
            foreach (var entity in _timers.GetEntities())
            {
                var timeLeft = entity.timer.timeLeft - dt;

                if (timeLeft <= 0)
                {
                    entity.RemoveTimer();
                }
                else
                {
                    entity.ReplaceTimer(timeLeft);
                }
            }
        }
    }
}
