/*
 * Forwards kill-score changes to the KillScoreGainedAnimationBehaviour on the same GameObject. It
 * registers as a listener on a new meta entity, and for each change it sets the label text and
 * then plays the animation.
 */
using UnityEngine;
using Zenject;

public class KillScoreGainedBehaviour : MonoBehaviour, Zalvevex.IKillScoreChangeListener {
    KillScoreGainedAnimationBehaviour _animationBehaviour;

    [Inject]
    void Init(Contexts contexts) {
        contexts.meta.CreateEntity().AddKillScoreChangeListener(this);
        _animationBehaviour = GetComponent<KillScoreGainedAnimationBehaviour>();
    }

    public void ScoreChanged(int value, int frenzyLevel) {
        _animationBehaviour.SetLabelVisuals(frenzyLevel, value);
        _animationBehaviour.Play(value);
    }
}
