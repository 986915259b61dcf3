/*
 * At startup, sets a 30-second screen sleep timeout and a 60 fps target, then stores the level
 * chosen by QualityConfig in the unique meta QualityLevel, tagged with the SCRIPT source.
 */
using UnityEngine;
using Entitas;
using Zenject;

namespace Zalvevex.Quality
{
    public class InitQualitySystem : IInitializeSystem
    {
        private Contexts _contexts;
        
        [Inject]
        private readonly QualityConfig _qualityConfig;
        
        public InitQualitySystem(Contexts contexts)
        {
            _contexts = contexts;
        }
        
        public void Initialize()
        {
            Screen.sleepTimeout = 30;
            Application.targetFrameRate = 60;
            var level = _qualityConfig.GetQualityLevel();
            SetQualityLevel(level, QualitySource.SCRIPT);
        }

        public void SetQualityLevel(QualityLevel newLevel, QualitySource source)
        {
            _contexts.meta.ReplaceQualityLevel(newLevel);
            // QualityLevel must be replaced first, because the source goes on the same entity that
            // holds it.
            _contexts.meta.qualityLevelEntity.ReplaceQualitySource(source);
        }
    }
}
