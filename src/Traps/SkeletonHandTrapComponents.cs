/*
 * Core components for projectile launches: a pending launch holds the projectile's actor, its
 * direction and the summed x + z the player must exceed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Traps
{
    [Core]
    public class StartProjectileComponent : IComponent
    {
        public IActor actor;
    }

    [Core]
    public class ScheduledStartProjectileComponent : IComponent
    {
        public IActor actor;
        public Vector3 direction;
        public float distanceNeeded;
    }
}
