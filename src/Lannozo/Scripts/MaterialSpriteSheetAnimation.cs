/*
 * Plays a sprite sheet laid out as uvTieX by uvTieY cells by setting the main texture's offset and
 * scale on this renderer's own material instance. It advances fps cells per second, counted from
 * level load, and skips the update when the cell has not changed.
 */
using UnityEngine;

namespace Lannozo.Scripts
{
    public class MaterialSpriteSheetAnimation : MonoBehaviour 
    {
        public int    startingFrame;
        private Material _material;
        private int _lastIndex = -1;
        public int uvTieX = 1;
        public int uvTieY = 1;
        public int fps = 10;
        private MeshRenderer _mr;
        private Vector2 _size;
        private int _mainTexId;

        private void Awake()
        {
            _mr = GetComponent<MeshRenderer>();
            _material = _mr.material;
            _mainTexId = Shader.PropertyToID("_MainTex");
            _size = new Vector2(1.0f / uvTieX, 1.0f / uvTieY);
        }

        private void Update()
        {
            // Example: with uvTieX=4, uvTieY=2, fps=10 and startingFrame=0, the value at 0.75 s is
            // 7 % 8 = 7, which gives uIndex 3, vIndex 1 and offset (0.75, 0); cells count left to
            // right starting from the top row.
            int index = (int)(Time.timeSinceLevelLoad * fps) % (uvTieX * uvTieY) + startingFrame;
            if (index == _lastIndex) return;
            int uIndex = index % uvTieX;
            int vIndex = index / uvTieX;
            Vector2 offset = new Vector2(uIndex * _size.x, 1.0f - _size.y - vIndex * _size.y);
            _material.SetTextureOffset(_mainTexId, offset);
            _material.SetTextureScale(_mainTexId, _size);
            _lastIndex = index;
        }
    }
}
