/*
 * Moves a transform endlessly between random local positions inside a box centred on the local
 * origin. Awake builds a paused, reusable tween to a first random point; each completion picks a
 * new point, starts from the current position and plays again. Enabling plays the tween and
 * disabling rewinds it.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class RandomTween : MonoBehaviour
{
    private Tweener _tween;

    public Vector3 amplitudes;
    public float transitionTime;

    private void Awake()
    {
        // Each axis offset is the amplitude times a value from -0.5 to 0.5, so amplitudes.x of 4
        // puts x between -2 and 2; AutoKill off keeps the tween alive after completion so
        // ChangeEndValue can reuse it.
        _tween = transform
            .DOLocalMove(new Vector3(
                amplitudes.x * (UnityEngine.Random.value - 0.5f),
                amplitudes.y * (UnityEngine.Random.value - 0.5f),
                amplitudes.z * (UnityEngine.Random.value - 0.5f))
                , transitionTime)
            .SetEase(Ease.InOutSine).SetAutoKill(false)
            .OnComplete(ChangeEndValue).Pause();
    }

    private void ChangeEndValue()
    {
        _tween
            .ChangeEndValue(new Vector3(
                    amplitudes.x * (UnityEngine.Random.value - 0.5f),
                    amplitudes.y * (UnityEngine.Random.value - 0.5f),
                    amplitudes.z * (UnityEngine.Random.value - 0.5f))
                , true)
            .Play();
    }

    private void OnEnable()
    {
        _tween.Play();
    }

    private void OnDisable()
    {
        // Rewind returns the transform to the tween's start and pauses it until OnEnable plays it
        // again.
        _tween.Rewind();
    }
}
