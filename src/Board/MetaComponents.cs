/*
 * Unique meta components that hold spawn-condition bookkeeping: the next allowed x+z distance for
 * each group key, the shared list of global no-spawn zones, and the recent spawn positions for
 * each group key.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Board
{
    [Meta]
    [Unique]
    public class DistanceIntervalSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, int> values;
    }
    
    [Meta]
    [Unique]
    public class GlobalZoneIntervalSpawnConditionComponent : IComponent
    {
        public List<NoSpawnZone> values;
    }

    [Meta]
    [Unique]
    public class ZoneIntervalSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, List<Vector3>> values;
    }
}
