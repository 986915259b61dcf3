/*
 * Serializable pairing of a pickup with its loot weight, so it can be edited in the inspector.
 */
using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    [Serializable]
    public class PickupLootChance
    {
        public Pickup pickup;
        public float lootWeight;
    }
}
