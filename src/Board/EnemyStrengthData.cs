/*
 * Describes an enemy placed at a tileset grid position, with a strength setting of stronger,
 * weaker or configured.
 */
using System;
using Zalvevex.Combat;
using UnityEngine;

namespace Zalvevex.Board
{
    public enum EnemyStrength
    {
        Stronger,
        Weaker,
        Config,
    }
    
    [Serializable]
    public struct TilesetEnemy
    {
        public Vector2Int pos;
        public BasicEnemy enemy;
        public EnemyStrength strength;
    }
}
