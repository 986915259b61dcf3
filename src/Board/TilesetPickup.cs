/*
 * Places a pickup at a tileset grid position; serializable so Unity can store it in inspector
 * lists.
 */
using System;
using Zalvevex.Effect.Pickup;
using UnityEngine;

namespace Zalvevex.Board
{
    [Serializable]
    public struct TilesetPickup
    {
        public Vector2Int pos;
        public BasicPickup pickup;
    }
}
