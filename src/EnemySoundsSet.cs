/*
 * Lets a scene object carry a character sound configuration asset.
 */
using UnityEngine;

namespace Zalvevex
{
    public class EnemySoundsSet : MonoBehaviour
    {
        public Zalvevex.Sound.CharacterSoundsSetConfig soundsSet;
    }
}
