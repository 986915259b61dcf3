/*
 * Asset, created from the Sounds/Character Set menu, listing the candidate clips for each
 * character sound event. CharacterSoundsSet draws one of them at random per play.
 */
using UnityEngine;

namespace Zalvevex.Sound
{
    [CreateAssetMenu(menuName = "Sounds/Character Set")]
    public class CharacterSoundsSetConfig : ScriptableObject
    {
        public AudioClip[] DeathCrash;
        public AudioClip[] DeathEnemy;
        public AudioClip[] DeathFall;
        public AudioClip[] DeathDrown;
        public AudioClip[] Attack;
        public AudioClip[] FailedAttack;
        public AudioClip[] Spawn;
        public AudioClip[] Move;
        public AudioClip[] MoveInPlace;
    }
}
