/*
 * Exposes the SoundPlayer on the same game object. It is looked up once when Zenject injects this
 * component, so Player is null before that.
 */
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class UISound : MonoBehaviour
    {
        private SoundPlayer _player;

        [Inject]
        public void Init()
        {
            _player = GetComponent<SoundPlayer>();
        }

        public SoundPlayer Player
        {
            get
            {
                return _player;
            }
        }
    }
}
