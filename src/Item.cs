/*
 * Base asset for a grantable item with an image; subclasses define Receive.
 */
using UnityEngine;

namespace Zalvevex
{
    public abstract class Item : ScriptableObject
    {
        public Sprite itemImage;

        public abstract void Receive();
    }
}
