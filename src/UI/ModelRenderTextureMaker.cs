/*
 * Renders model prefabs into RenderTextures for display. Each request takes a pooled stage holding
 * a ModelRenderTextureObject, which builds the texture and spawns the model. The stage is then
 * parked under this object in a row of slots 5 units apart. Removed textures leave null slots that
 * later requests fill first. Callers identify a stage by the RenderTexture they were handed.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI
{
    public class ModelRenderTextureMaker : MonoBehaviour
    {
        public GameObject prefab;

        private const float _modelsPositionOffset = 5f;

        [Inject] private readonly ObjectPoolService _objectPoolService;

        private List<ModelRenderTextureObject> _renderTextures = new List<ModelRenderTextureObject>();

        public RenderTexture GetRenderTexture(GameObject modelPrefab, int textureWidth = 512, int textureHeight = 512, string animToPlay = null)
        {
            var prefabGO = _objectPoolService.Create(prefab);

            var renderTexture = prefabGO.GetComponent<ModelRenderTextureObject>();
            var rt = renderTexture.Intiialize(modelPrefab, textureWidth, textureHeight);
            var nullIndex = _renderTextures.IndexOf(null);
            // The first freed slot is reused before a new one is appended. With three stages and
            // slot 1 freed, the new stage goes to x = 5; with none freed, it goes to x = 15.
            float xOffset = _modelsPositionOffset * (nullIndex != -1 ? nullIndex : _renderTextures.Count);
            renderTexture.transform.SetParent(transform);
            renderTexture.transform.localPosition = new Vector3(xOffset, 0, 0);
            renderTexture.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

            if (nullIndex != -1)
            {
                _renderTextures[nullIndex] = renderTexture;
            }
            else
            {
                _renderTextures.Add(renderTexture);
            }

            // When an animation name is given, the stage must have an Animator among its children.
            if (animToPlay != null) prefabGO.GetComponentInChildren<Animator>().Play(animToPlay);

            return rt;
        }

        public void RemoveTexture(RenderTexture texture)
        {
            var obj = FindMRTO(texture);
            if (obj != null)
            {
                obj.ClearReferences();
                int index = _renderTextures.IndexOf(obj);
                // The slot is set to null instead of being removed, so the other stages keep their
                // index and position.
                _renderTextures[index] = null;
                _objectPoolService.Destroy(obj.gameObject);
            }
        }

        public void SetCameraActive(bool active, RenderTexture texture)
        {
            var obj = FindMRTO(texture);
            if (obj != null)
                obj.Camera.gameObject.SetActive(active);
        }

        private ModelRenderTextureObject FindMRTO(RenderTexture texture)
        {
            return _renderTextures.Find(delegate (ModelRenderTextureObject obj) { return obj != null && obj.RenderTexture == texture; });
        }
    }
}
