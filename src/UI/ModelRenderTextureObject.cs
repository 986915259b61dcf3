/*
 * Owns one render stage made of a camera and a mount point for a model. Intiialize creates a
 * RenderTexture with a 24-bit depth buffer, spawns the model from the pool under the mount and
 * points the camera at the texture. ClearReferences returns the model to the pool and frees the
 * texture.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI
{
    public class ModelRenderTextureObject : MonoBehaviour
    {
        public Transform modelPosition;
        public Camera cam;
        private GameObject _modelGameObject;
        private RenderTexture _renderTexture;

        [Inject] private readonly ObjectPoolService _objectPoolService;

        public RenderTexture RenderTexture { get => _renderTexture; }
        public Camera Camera { get => cam; }

        public RenderTexture Intiialize(GameObject prefab, int textureWidth, int textureHeight)
        {
            _renderTexture = new RenderTexture(textureWidth, textureHeight, 24);
            _modelGameObject = _objectPoolService.Create(prefab);
            _modelGameObject.transform.SetParent(modelPosition.transform);
            _modelGameObject.transform.localPosition = Vector3.zero;
            _modelGameObject.transform.localRotation = Quaternion.identity;
            cam.targetTexture = _renderTexture;

            return _renderTexture;
        }

        public void ClearReferences()
        {
            DestroyGameObject();
            ReleaseTexture();
        }

        public void DestroyGameObject()
        {
            if (_modelGameObject != null) _objectPoolService.Destroy(_modelGameObject);
        }

        void ReleaseTexture()
        {
            if (_renderTexture != null)
            {
                // Release frees the GPU memory and Destroy removes the texture object. Clearing
                // the camera target stops the camera from rendering into a destroyed texture.
                _renderTexture.Release();
                Destroy(_renderTexture);
                _renderTexture = null;
                cam.targetTexture = null;
            }
        }
    }
}
