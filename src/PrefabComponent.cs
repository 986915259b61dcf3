/*
 * Holds a prefab GameObject; ActorService removes it after spawning the entity's instance.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex
{
    [Core, Tiles]
    public class PrefabComponent : IComponent
    {
        public GameObject value;
    }
}
