/*
 * Counts down start delays every frame and removes the component once it reaches zero.
 * UpdateTweenSystem then picks the tween up, because its group excludes delayed tweens.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class StartDelaySystem:IExecuteSystem
    {
        readonly IGroup<TweenEntity> _group;
        List<TweenEntity> _removeBuffer;

        public StartDelaySystem(Contexts contexts)
        {
            _group = contexts.tween.GetGroup(TweenMatcher.StartDelay);
            _removeBuffer = new List<TweenEntity>();
        }

        public void Execute()
        {
            float dt = Time.deltaTime;
            // Removals are buffered because removing StartDelay takes the entity out of the group
            // being iterated.
            _removeBuffer.Clear();
            foreach (var entity in _group)
            {
                UpdateStartDelay(entity, dt);
            }

            ProcessRemoveBuffer();
        }

        private void UpdateStartDelay(TweenEntity entity, float dt)
        {
            float newValue = entity.startDelay.value - dt;
            // Example: 0.03 seconds left and a 0.016 frame gives 0.014; the next frame gives
            // -0.002, so the component is removed and the leftover is dropped, while a delay of 0
            // goes on the first run.
            if (newValue <= 0)
            {
                _removeBuffer.Add(entity);
            }
            else
            {
                entity.ReplaceStartDelay(newValue);
            }
        }

        private void ProcessRemoveBuffer()
        {
            foreach (var entity in _removeBuffer)
            {
                entity.RemoveStartDelay();
            }
        }
    }
}
