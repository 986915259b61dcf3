/*
 * Fixes the frame order of the tween systems. Targets are retained first and delays count down
 * before tweens update. Results are applied to position and scale in the same frame, and targets
 * are flagged for destruction before the tween releases them.
 */
using Zalvevex.Tween;
using UnityEngine;

namespace Zalvevex
{
    public class TweenSystem:InjectableFeature
    {
        public TweenSystem(Contexts contexts)
        {
            Add(new RetainTargetSystem(contexts));
            Add(new StartDelaySystem(contexts));

            // Runs before UpdateTweenSystem, so a tween marked done this frame is flagged for
            // destruction next frame, after its final value has been applied.
            Add(new RemoveFinishedTweensSystem(contexts));

            Add(new UpdateVelocityBasedTweenSystem(contexts));
            Add(new UpdateTweenSystem(contexts));

            Add(new PositionTweenSystem(contexts));
            Add(new TweenScaleSystem(contexts));

            Add(new DestroyTargetSystem(contexts));
            Add(new ReleaseTargetSystem(contexts));
        }
    }
}
