/*
 * Holds a biome's looping ambient clip and a weighted list of background clips. For the background
 * sound timer it draws a random interval and a weighted random clip.
 */
using System;
using UnityEngine;

namespace Zalvevex.Board
{
    [Serializable]
    public class BiomeSounds
    {
        public AudioClip ambient;
        public BiomeBackgroundSound [] backgroundSounds;
        public float minSecondsToNextSound;
        public float maxSecondsToNextSound;

        public float DrawNextInterval()
        {
            // The float overload of Range includes both ends, so min and max are both possible
            // intervals.
            return UnityEngine.Random.Range(minSecondsToNextSound, maxSecondsToNextSound);
        }

        public AudioClip DrawNextClip()
        {
            if(backgroundSounds.Length == 0)
            {
                return null;
            }

            // Weighted draw: randomVal is in [0, sum) because the int Range excludes its upper
            // bound. DrawClipIndex then walks the running total. Example: weights 1 and 3 give sum
            // 4, and randomVal 2 skips index 0 (total 1) and stops at index 1 (total 4).
            int sum = SumWeights();
            int randomVal = UnityEngine.Random.Range(0, sum);
            int clipIndex = DrawClipIndex(randomVal);
            return backgroundSounds[clipIndex].clip;
        }

        int DrawClipIndex(int randomVal)
        {
            int i;
            int sum = 0;
            for(i=0; i<backgroundSounds.Length; i++)
            {
                sum += backgroundSounds[i].weight;
                if(randomVal < sum)
                {
                    break;
                }
            }

            // If no running total ever exceeds randomVal, the loop ends with i equal to Length and
            // the clamp picks the last entry. This happens, for example, when every weight is
            // zero.
            return Mathf.Min(i, backgroundSounds.Length - 1);
        }

        int SumWeights()
        {
            int sum = 0;
            for(int i=0; i<backgroundSounds.Length; i++)
            {
                sum += backgroundSounds[i].weight;
            }

            return sum;
        }
    }

    [Serializable]
    public class BiomeBackgroundSound
    {
        public int weight;
        public AudioClip clip;
    }
}
