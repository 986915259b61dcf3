/*
 * Unique meta-context component that maps ScriptableObject assets to integer counts.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
    [Meta, Unique]
    public class CountSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, int> values;
    }
}
