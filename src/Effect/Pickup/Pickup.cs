/*
 * Abstract board element config for pickups, with a duration in which 0 means infinite.
 */
using Entitas;
using System;
using Zalvevex.Board;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Zalvevex.Effect.Pickup
{
    public abstract class Pickup : BoardElement
    {
        /**
         * Duracion en segundos, 0 para infinito
         */
        public float Duration;
        
#pragma warning disable 108,114
        /// <summary>
        /// Any positive duration is temporary, while 0, meaning infinite, is not.
        /// </summary>
        public bool IsTemporary
        {
            get
            {
                return Duration > 0;
            }
        }
    }
}
