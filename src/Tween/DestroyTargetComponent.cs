/*
 * Flag on a tween asking for its target entity to be destroyed along with it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    [FlagPrefix("flag")]
    public class DestroyTargetComponent:IComponent
    {

    }
}
