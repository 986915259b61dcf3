/*
 * Holds a single float weight on a GameObject, defaulting to 1.
 */
namespace Zalvevex.Board
{
    using UnityEngine;

    public class VariantWeight : MonoBehaviour
    {
        public float weight = 1f;
    }
}
