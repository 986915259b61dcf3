/*
 * Creates, returns and prewarms pooled GameObjects from prefabs, prewarming either by count or by
 * config. PrewarmMapEntry pairs a biome with its prewarm config and is serializable for inspector
 * lists.
 */
using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Common
{
    public interface ObjectPoolService
    {
        GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation);
        GameObject Create(GameObject prefab);
        void Destroy(GameObject obj);
        
        void Prewarm(GameObject prefab, int count);
        void Prewarm(PrewarmConfig prewarmConfig);

    }
	
    [Serializable]
    public struct PrewarmMapEntry
    {
        public Biome biome;
        public PrewarmConfig config;
    }
}
