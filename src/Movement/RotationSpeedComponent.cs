/*
 * Core component holding the lerp rate that RotationTargetSystem multiplies by frame time.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement
{
    [Core]
    public class RotationSpeedComponent : Entitas.IComponent
    {
        public float value;
    }
}
