/*
 * Writes each tween's scalar result onto chosen axes of its target's position and keeps the other
 * axes. It runs each time a tween with an axis mask, result and target is collected, which happens
 * whenever the result is replaced. Disabled targets are skipped.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class TweenPositionAxisSystem:ReactiveSystem<TweenEntity>
    {
        public TweenPositionAxisSystem(Contexts contexts) : base(contexts.tween)
        {

        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(
                TweenMatcher.AllOf(TweenMatcher.TweenPositionAxis, TweenMatcher.TweenResult, TweenMatcher.TweenTarget));
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.hasTweenResult && entity.hasTweenPositionAxis && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            for(int i=0; i < entities.Count; i++)
            {
                var entity = entities[i];
                if (!entity.tweenTarget.target.isEnabled)
                {
                    continue;
                }
                ApplyTween(entity);
            }
        }

        private void ApplyTween(TweenEntity entity)
        {
            // The target must implement IPositionEntity for this cast.
            var target = (IPositionEntity)entity.tweenTarget.target;
            Vector3 newValue = GetNewValue(target.position.value, entity.tweenPositionAxis.axisMask, entity.tweenResult.value);
            target.ReplacePosition(newValue);
        }

        /// <summary>
        /// Each axis blends old and new by its mask weight: old (3,5,7), mask (0,1,0) and value 2
        /// give (3,2,7), while a weight of 0.5 would average the two.
        /// </summary>
        private Vector3 GetNewValue(Vector3 oldValue, Vector3 axisMask, float newValue)
        {
            float notX = 1f - axisMask.x;
            float notY = 1f - axisMask.y;
            float notZ = 1f - axisMask.z;

            return new Vector3(notX * oldValue.x + axisMask.x * newValue,
                notY * oldValue.y + axisMask.y * newValue,
                notZ * oldValue.z + axisMask.z * newValue);
        }
    }
}
