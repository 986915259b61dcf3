/*
 * Turns the trap's root a quarter turn about local Z each time the child animation raises
 * OnAttacked, positive or negative by the sign of rotSpeedMultiplier. Awake builds one paused
 * tween that is kept alive, and each attack re-targets it from the current rotation and restarts
 * it.
 */
using DG.Tweening;
using Zalvevex.Common;
using UnityEngine;

public class SkeletonHandTrapAnimationEvents : MonoBehaviour
{
    public BetterEvent OnAttacked = new BetterEvent(10);

    public void Attacked() {
        OnAttacked.Invoke();
    }
}

public class SkeletonHandTrapBehaviour : MonoBehaviour
{
    public Transform _rootTransform;
    public float rotSpeedMultiplier;

    Tweener tween;

    /// <summary>
    /// The turn lasts 1/|rotSpeedMultiplier| seconds, so a multiplier of -2 gives a 0.5 s turn of
    /// -90 degrees.
    /// </summary>
    private void Awake() {
        var events = GetComponentInChildren<SkeletonHandTrapAnimationEvents>(true);
        events.OnAttacked.Add(OnAttacked);

        // Create tween
        tween = _rootTransform.DOLocalRotate(_rootTransform.localRotation.eulerAngles + Vector3.forward * 90 * Mathf.Sign(rotSpeedMultiplier), 1 / Mathf.Abs(rotSpeedMultiplier)).SetAutoKill(false).Pause();
    }

    private void OnAttacked() {
        // Rotate a further quarter turn
        tween.ChangeEndValue(_rootTransform.localRotation.eulerAngles + Vector3.forward * 90 * Mathf.Sign(rotSpeedMultiplier), true).Restart();
    }
}
