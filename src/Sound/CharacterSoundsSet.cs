/*
 * Wraps a CharacterSoundsSetConfig and returns one random clip from the matching array each time a
 * property is read. It avoids repeating the index last drawn for the same sound slot. The slots
 * are shared: all four death sounds use slot 0, and Move and MoveInPlace both use slot 4.
 */
using UnityEngine;

namespace Zalvevex.Sound
{
    public class CharacterSoundsSet
    {
        /// <summary>
        /// Number of history slots; the properties use slots 0 to 4.
        /// </summary>
        public const int SoundTypesCount = 5;

        readonly CharacterSoundsSetConfig _config;
        /// <summary>
        /// Last index drawn per slot. It starts at -1 so that no first draw is ever shifted.
        /// </summary>
        int[] _lastIndexPlayed;

        public CharacterSoundsSet(CharacterSoundsSetConfig config)
        {
            _config = config;
            InitIndexes();
        }

        void InitIndexes()
        {
            _lastIndexPlayed = new int[SoundTypesCount];
            for(int i=0; i<SoundTypesCount; i++)
            {
                _lastIndexPlayed[i] = -1;
            }
        }

        AudioClip DrawSound(AudioClip[] audioClips, int typeIndex)
        {
            // An empty array yields null, and a single clip is always returned as is, without
            // touching the history.
            if(audioClips.Length == 0)
            {
                return null;
            }

            if(audioClips.Length == 1)
            {
                return audioClips[0];
            }

            // The int Range excludes its upper bound, so result is 0 to Length - 1.
            int result = UnityEngine.Random.Range(0, audioClips.Length);
            // A repeat steps to the next index, wrapping around. Example: with 3 clips and 2 last
            // played, a draw of 2 becomes (2 + 1) % 3 = 0. Because slots are shared, the stored
            // index may come from a different array in the same slot.
            if(result == _lastIndexPlayed[typeIndex])
            {
                result = (result + 1) % audioClips.Length;
            }

            _lastIndexPlayed[typeIndex] = result;
            return audioClips[result];
        }

        //Death
        public AudioClip DeathEnemy
        {
            get 
            { 
                return DrawSound(_config.DeathEnemy, 0);
            }
        }

        public AudioClip DeathCrash
        {
            get 
            { 
                return DrawSound(_config.DeathCrash, 0);
            }
        }

        public AudioClip DeathFall
        {
            get 
            { 
                return DrawSound(_config.DeathFall, 0);
            }
        }

        public AudioClip DeathDrown
        {
            get 
            { 
                return DrawSound(_config.DeathDrown, 0);
            }
        }

        public AudioClip Attack
        {
            get 
            { 
                return DrawSound(_config.Attack, 1);
            }
        }

        public AudioClip FailedAttack
        {
            get 
            { 
                return DrawSound(_config.FailedAttack, 2);
            }
        }

        public AudioClip Spawn
        {
            get 
            { 
                return DrawSound(_config.Spawn, 3);
            }
        }

        public AudioClip Move
        {
            get 
            { 
                return DrawSound(_config.Move, 4);
            }
        }

        public AudioClip MoveInPlace
        {
            get 
            { 
                return DrawSound(_config.MoveInPlace, 4);
            }
        }
    }
}
