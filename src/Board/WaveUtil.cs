/*
 * Adds two sine waves, one per axis, each shifted by time, and scales the sum by a. For a positive
 * a the result lies between -2a and 2a.
 */
namespace Zalvevex.Board
{
    using UnityEngine;

    public static class WaveUtil
    {
        public static float CalculateHeight(float x, float y, float a, float fx, float fy, float t)
        {
            return (Mathf.Sin(x + fx * t) + Mathf.Sin(y + fy * t)) * a;
        }
    }
}
