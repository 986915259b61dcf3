/*
 * Returns a copy of a color with its alpha forced to 1 and its RGB unchanged.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public static class ColorExt
    {
        public static Color FillAlpha(this Color color)
        {
            return new Color(color.r, color.g, color.b, 1);
        }
    }
}
