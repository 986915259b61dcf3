/*
 * Sets an actor's position, facing direction and scale, and exposes its GameObject.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IActor
    {
        void SetPosition(Vector3 position);
        void SetRotation(Vector3 forward);
        void SetScale(Vector3 scale);
        GameObject GetGameObject();
    }
}
