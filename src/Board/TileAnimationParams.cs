/*
 * Inspector-edited heights, durations and DOTween eases for tile animations. The appear values
 * feed AddAppearAnimationSystem, which varies the duration by up to appearDurationVariation in
 * either direction.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Config/Tile Animation Params")]
    public class TileAnimationParams : ScriptableObject
    {
        [Header("Appear params")]
        public float appearY;
        public float appearDuration;
        public Ease appearEase;
        public float appearDurationVariation;

        [Header("Fall params")]
        public float fallY;
        public float fallDuration;
        public float minFallStartDelay;
        public float maxFallStartDelay;
        public Ease fallEase;
        public Ease fallScaleEase;
    }
}
