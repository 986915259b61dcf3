/*
 * Gives a pickup's game object the clip to play when it is picked up.
 */
using UnityEngine;

namespace Zalvevex.Sound
{
    public class PickupSound : MonoBehaviour
    {
        public AudioClip pickedSound;
    }
}
