/*
 * Facade over the music and effects services. The two enabled properties pass through to their
 * persisted settings, while Mute and Unmmute only switch the sources temporarily.
 */
using Zalvevex.Sound;
using Zenject;

namespace Zalvevex
{
    public class SoundsService
    {
        [Inject] readonly MusicService _music;
        [Inject] readonly SfxService _sfx;

        public bool MusicIsEnabled
        {
            get  
            { 
                return _music.IsEnabled;
            }
            set 
            { 
                _music.IsEnabled = value;
            }
        }

        public bool SFXIsEnabled
        {
            get 
            { 
                return _sfx.IsEnabled;
            }
            set 
            { 
                _sfx.IsEnabled = value;
            }
        }

        public void Mute()
        {
            SetEnabled(false);
        }

        public void Unmmute()
        {
            SetEnabled(true);
        }

        void SetEnabled(bool value)
        {
            // SetTemporaryEnabled leaves the stored settings unchanged, so muting here does not
            // alter the persisted enabled values the toggles read.
            _music.SetTemporaryEnabled(value);
            _sfx.SetTemporaryEnabled(value);
        }
    }
}
