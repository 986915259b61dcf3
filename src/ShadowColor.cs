/*
 * Pushes shadowColor to the global _ShadowColor shader property whenever the field differs from
 * the last value sent. The cache starts as clear black, so the first Update sends any other color.
 */
using UnityEngine;

namespace Zalvevex
{
    public class ShadowColor : MonoBehaviour
    {
        private const string PROPERTY = "_ShadowColor";
        public Color shadowColor;
        private Color _cache;
        private int _hash;

        private void Awake()
        {
            _hash = Shader.PropertyToID(PROPERTY);
        }

        private void Update()
        {
            if (_cache != shadowColor)
            {
                Shader.SetGlobalColor(_hash, shadowColor);
                _cache = shadowColor;
            }
        }
    }
}
