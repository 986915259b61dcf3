/*
 * Converts between a perceived loudness scale and Unity's linear volume with a power curve, for
 * any AudioSource and for the listener.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    static public class Loudness
    {
        private struct Exponents
        {
            /// <summary>
            /// set is log base 4 of 10, about 1.66, so loudness 0.5 maps to volume about 0.32. get
            /// is its reciprocal, so reading back returns the loudness that was set.
            /// </summary>
            public static float           set = Mathf.Log(10f, 4f);
            public static float           get = 1f / set;
        };

        public static float GetLoudness(this AudioSource audioSource)
        {
            return Mathf.Pow(audioSource.volume, Exponents.get);
        }

        public static float SetLoudness(this AudioSource audioSource, float value)
        {
            // Input is clamped to 0..1 before the curve, and the resulting linear volume is
            // returned.
            return audioSource.volume = Mathf.Pow(Mathf.Clamp01(value), Exponents.set);
        }

        public static float Listener
        {
            get { return Mathf.Pow(AudioListener.volume, Exponents.get); }
            set { AudioListener.volume = Mathf.Pow(Mathf.Clamp01(value), Exponents.set); }
        }
    }
}
