/*
 * Each frame, eases the rotation of every entity that has a rotation target and rotation speed
 * toward that target direction through a lerp of the current forward vector.
 */
using DG.Tweening;
using Entitas;
using Zalvevex.Tween;
using UnityEngine;

namespace Zalvevex.Movement
{
    public class RotationSystem : InjectableFeature
    {
        public RotationSystem(Contexts contexts)
        {
            Add(new RotationTargetSystem(contexts));
        }
    }
    
    public class RotationTargetSystem : IExecuteSystem
    {
        private readonly IGroup<CoreEntity> _group;
        
        public RotationTargetSystem(Contexts contexts)
        {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Rotation, CoreMatcher.RotationSpeed,
                CoreMatcher.RotationTarget));
        }
        
        public void Execute()
        {
            foreach (var entity in _group) {
                Rotate(entity);
            }
        }

        private void Rotate(CoreEntity entity)
        {
            // The fraction is speed times deltaTime, clamped to 1 by Vector3.Lerp: speed 5 at 60
            // frames per second gives about 0.083, covering roughly 8% of the remaining gap each
            // frame, so the approach slows as it nears the target.
            var targetDirection = Vector3.Lerp(
                entity.rotation.forward, 
                entity.rotationTarget.value, 
                entity.rotationSpeed.value*Time.deltaTime);
            entity.ReplaceRotation(targetDirection);
        }
    }
}
