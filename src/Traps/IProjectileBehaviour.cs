/*
 * Declares a projectile started with a direction vector and a velocity.
 */
using UnityEngine;

namespace Zalvevex.Traps
{
    public interface IProjectileBehaviour
    {
        void StartProjectile(Vector3 direction, float velocity);
    }
}
