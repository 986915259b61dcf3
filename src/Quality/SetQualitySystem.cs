/*
 * Applies the stored QualityLevel to Unity whenever it changes. The enum's integer value minus
 * one, clamped to 0–4, becomes the QualitySettings index: for example, value 1 selects index 0 and
 * value 7 selects index 4. Only entities[0] is read, since the component is unique.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Quality
{
    public class SetQualitySystem : ReactiveSystem<MetaEntity>
    {
        public SetQualitySystem(Contexts contexts) : base(contexts.meta) { }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.QualityLevel);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasQualityLevel;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var value = (int) entities[0].qualityLevel.value;

            QualitySettings.SetQualityLevel(Mathf.Clamp(value - 1, 0, 4));
        }
    }
}
