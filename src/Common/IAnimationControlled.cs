/*
 * Declares a playable animation with an optional end callback, and a stop.
 */
using System;

namespace Zalvevex.Common
{
    public interface IAnimationControlled
    {
        void Play(Action animationEndedCallback = null);
        void Stop();
    }
}
