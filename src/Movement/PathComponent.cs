/*
 * Path data: whether it reverses at its ends, the current index into points, the signed step added
 * to that index, and the points.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Movement
{
    [Core]
    public class PathComponent : Entitas.IComponent
    {
        public bool looped;
        public int state;
        public int direction;

        public Vector3[] points;
    }
}
