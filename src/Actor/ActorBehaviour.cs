/*
 * Unity view implementing IActor. Awake caches the Transform and GameObject; the setters then
 * write position and scale in local space and set rotation through the forward direction. Calls
 * made before Awake would meet null caches.
 */
using UnityEngine;

namespace Zalvevex.Actor
{
    public sealed class ActorBehaviour : MonoBehaviour, IActor
    {
        private Transform     _transform;
        private GameObject    _gameObject;

        private void Awake()
        {
            _transform   = transform;
            _gameObject  = gameObject;
        }

        public void SetPosition(Vector3 position) { _transform.localPosition = position; }

        public void SetRotation(Vector3 forward) { _transform.forward = forward; }

        public void SetScale(Vector3 scale) { _transform.localScale = scale; }

        public GameObject GetGameObject() { return _gameObject; }

        public Transform GetTransform() { return _transform; }
    }
}
