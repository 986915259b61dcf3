/*
 * Names the music mixer volume properties for menu, in-game, clock and overall music.
 */
using UnityEngine;

namespace Zalvevex.Sound
{
    public enum MusicMixerProperties
    {
        MenuMusicVolume,
        IngameMusicVolume,
        ClockMusicVolume,
        MusicVolume
    }
}
