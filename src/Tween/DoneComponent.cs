/*
 * Flag marking a tween whose elapsed time reached its duration; UpdateTweenSystem sets it and
 * RemoveFinishedTweensSystem reacts to it.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class DoneComponent : IComponent
    {
    }
}
