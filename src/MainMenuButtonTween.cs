/*
 * Builds a reusable intro for a menu button that replays each time its parent Window opens. The
 * background rises first, then the icon and shadow, then the indicator, each moving up from 300
 * units below while growing from 30% scale. A sound plays at the start and the label fades in
 * last. All offsets are relative to delay, so giving buttons different delays makes them enter in
 * turn.
 */
using DG.Tweening;
using TMPro;
using Zalvevex.Common.GUI;
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

public class MainMenuButtonTween : MonoBehaviour
{
    public AudioClip sound;
    public Transform background;
    public Transform icon;
    public Transform iconShadow;
    public Transform icoIndicator;
    public TextMeshProUGUI label;
    public float delay = 0;
    private Sequence _tween;
    
    [Inject] private readonly SfxService _sfxService;

    private void Awake()
    {
        _tween = DOTween.Sequence();

        if (background != null)
        {
            // From makes each tween start at the given value and end at the current one, so the
            // inspector layout is the final state.
            _tween.Insert(delay, background.DOLocalMoveY(-300, .35f).From().SetEase(Ease.OutBack));
            _tween.Insert(delay, background.DOScale(.3f, .35f).From());
        }

        _tween.InsertCallback(delay, PlaySound);
        // Icon and label are used without null checks, so both must be assigned.
        _tween.Insert(delay + .1f, icon.DOLocalMoveY(-300, .35f).From().SetEase(Ease.OutBack));
        _tween.Insert(delay + .1f, icon.DOScale(.3f, .35f).From());
        if (iconShadow != null)
        {
            _tween.Insert(delay + .1f, iconShadow.DOLocalMoveY(-300, .35f).From().SetEase(Ease.OutBack));
            _tween.Insert(delay + .1f, iconShadow.DOScale(.3f, .35f).From());
        }

        if (icoIndicator != null)
        {
            _tween.Insert(delay + .35f, icoIndicator.DOLocalMoveY(-300, .35f).From().SetEase(Ease.OutBack));
            _tween.Insert(delay + .35f, icoIndicator.DOScale(.3f, .35f).From());
        }

        _tween.Insert(delay + .5f, label.DOFade(0, .35f).From());

        _tween.SetUpdate(true);
        // The sequence is kept alive and paused until the window opens, runs in unscaled time, and
        // Restart replays it from the start on every opening.
        _tween.SetAutoKill(false).Pause();
        GetComponentInParent<Window>().Opened.Add(WindowOpened);
    }

    private void PlaySound()
    {
        _sfxService.PlayClip(sound);
    }

    private void WindowOpened()
    {
        _tween.Restart();
    }
}
