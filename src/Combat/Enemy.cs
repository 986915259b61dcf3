/*
 * Abstract base for enemy assets; it adds a localization key to BoardElement.
 */
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    public abstract class Enemy : BoardElement
    {
        public string localizationKey;
    }
}
