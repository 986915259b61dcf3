/*
 * Serializable tuning values for the player's movement, rotation, falling and pickup animation,
 * editable in Unity's inspector. The Ease fields hold DOTween easing curves, and the estimated
 * speed multiplier is described by separate X and Y values together with a flatness factor.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Zalvevex
{
    [Serializable]
    public struct PlayerParameters
    {
        public float speed;
        public Ease movementEase;
        public float rotationSpeed;
        public float speedMultiplierFlatness;
        public float estimatedSpeedMultiplierYValue;
        public float estimatedSpeedMultiplierXValue;
        //for interpolating estimatedSpeedMultiplier based on current player velocity
        public float minSpeedThreshold;
        public float maxSpeedThreshold;
        //player fall
        public float fallDuration;
        public float fallDistance;
        public Ease fallEase;
        //pickups animation
        public Ease scaleEase;
    }
}
