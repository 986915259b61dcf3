/*
 * Gives an object a random local rotation on one chosen axis when it wakes. The other two axes
 * keep their current local Euler angles.
 */
namespace Zalvevex.Board
{
    using UnityEngine;

    public class RandomizeRotation : MonoBehaviour
    {
        public enum Axis
        {
            X, Y, Z
        }
        
        public Axis axis;
        
        [Range(0f, 360f)]
        public float min;

        [Range(0f, 360f)]
        public float max;

        private void Awake()
        {
            // Runs first so Random.Range never gets max below min. An inverted range collapses to
            // min, which gives a fixed angle.
            Validate();
            SetRandomRotation();
        }

        private void Validate()
        {
            if (max < min)
            {
                max = min;
            }
        }

        private void SetRandomRotation()
        {
            transform.localRotation = Quaternion.Euler(
                axis == Axis.X ? GetRandomRotation() : transform.localEulerAngles.x,
                axis == Axis.Y ? GetRandomRotation() : transform.localEulerAngles.y,
                axis == Axis.Z ? GetRandomRotation() : transform.localEulerAngles.z);
        }

        private float GetRandomRotation()
        {
            // This is the float overload, so both ends are inclusive. With min 0 and max 360, any
            // angle can come out.
            return Random.Range(min, max);
        }
    }
}
