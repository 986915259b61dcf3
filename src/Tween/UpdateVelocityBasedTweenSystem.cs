/*
 * Each frame, passes the velocity value of every core entity that has both a velocity and a
 * velocity-based tween to that tween's SetSpeed, so playback speed follows movement speed.
 */
using Entitas;
using Zenject;
using UnityEngine;
using Zalvevex.Common;

namespace Zalvevex.Tween
{
    public class UpdateVelocityBasedTweenSystem : IExecuteSystem
    {
        readonly IGroup<CoreEntity> _group;

        [Inject]
        readonly ComponentCache _componentCache;

        public UpdateVelocityBasedTweenSystem(Contexts contexts)
        {
            _group = contexts.core.GetGroup(
                CoreMatcher.AllOf(
                    CoreMatcher.Velocity,
                    CoreMatcher.VelocityBasedTween
                )
            );
        }

        public void Execute()
        {
            var dt=Time.deltaTime;
            foreach (var entity in _group)
            {
                entity.velocityBasedTween.tween.SetSpeed(entity.velocity.value);
            }
        }
    }
}
