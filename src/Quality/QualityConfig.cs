/*
 * Picks a QualityLevel for the device from androidLevels, after sorting that list ascending by
 * level in place. The scan stops at the first setting whose GPU list names this device's graphics
 * device. Until then, each setting whose memory and CPU-count minimums the device meets replaces
 * the result, so the highest such level is kept. FASTEST is the fallback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Quality
{
    [CreateAssetMenu(menuName = "Quality/Config")]
    public class QualityConfig : ScriptableObject
    {
        public List<QualitySetting> androidLevels;

        public QualityLevel GetQualityLevel()
        {
            androidLevels.Sort((x, y) => x.level.CompareTo(y.level));
            
            QualityLevel result = QualityLevel.FASTEST;

            foreach (var level in androidLevels)
            {
                if (level.gpuModels != null && level.gpuModels.Contains(SystemInfo.graphicsDeviceName))
                {
                    result = level.level;
                    break;
                }
                
                if (SystemInfo.systemMemorySize >= level.minMemory &&
                    SystemInfo.processorCount >= level.minCpuCount)
                {
                    result = level.level;
                }
            }

            return result;
        }
    }
}
