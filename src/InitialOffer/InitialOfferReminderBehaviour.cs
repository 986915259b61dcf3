/*
 * Compact reminder view for the initial offer. It registers itself as an initial-offer view so the
 * show and hide systems drive it, and it shows a countdown and a progress bar of the time left.
 * Visibility is switched through the CanvasGroup rather than by deactivating the object. The first
 * Show of a freshly started offer also opens the offer popup once, using HasBeenShown.
 */
using Entitas;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.InitialOffer
{
  public class InitialOfferReminderBehaviour : MonoBehaviour, IInitialOfferView
  {
    public Counter counter;
    public Button button;
    public Window popup;
    public Image progress;

    private string _initialOfferDurationKey = "initialOfferMinutesDuration";

    [Inject] private readonly Contexts _contexts;

    private IGroup<MetaEntity> _questsGroup;
    private CanvasGroup _canvasGroup;
    private GraphicRaycaster _raycaster;
    private MetaEntity _offerEntity;
    private Vector3 _positionCache;
    private RectTransform _rectCache;

    [Inject]
    private void Inject()
    {
      // Registration happens at injection so the view systems can reach this view.
      _contexts.ui.CreateEntity().AddInitialOfferView(this);
      _rectCache = GetComponent<RectTransform>();
      _positionCache = _rectCache.anchoredPosition;
      _canvasGroup = GetComponent<CanvasGroup>();
      _raycaster = GetComponent<GraphicRaycaster>();
    }

    private void Start()
    {
      // The view starts closed and hidden until a view system or the button calls Show.
      popup.Close();
      Hide();
    }

    public void Show()
    {
      // Parameterless overload used from a button: it shows the last offer seen again, but only
      // while that entity still has both offer components.
      if (_offerEntity != null && _offerEntity.hasActiveInitialOffer && _offerEntity.hasInitialOfferExpirationTime)
      {
        Show(_offerEntity);
      }
    }

    public void Show(MetaEntity entity)
    {
      button.interactable = true;
      _offerEntity = entity;
      var duration =
        UnityEngine.RemoteSettings.GetFloat(_initialOfferDurationKey, _offerEntity.activeInitialOffer.value.durationMinutes);
      var availableTime = entity.initialOfferExpirationTime.value - UnbiasedTime.Instance.Now();
      // This is the fraction of the full duration still left; for example, 15 minutes left out of
      // 60 gives a fill of 0.25. The duration is read from remote settings again, the same way
      // InitInitialOfferSystem computed the expiry.
      var progValue = (float) (availableTime.TotalMinutes / duration);
      progress.fillAmount = progValue;
      counter.Set(entity.initialOfferExpirationTime.value, true);
      SetActive(true);

      // Offers restored from storage have no HasBeenShown component, so only a freshly started
      // offer opens the popup, and only the first time.
      if (_offerEntity.hasHasBeenShown && !_offerEntity.hasBeenShown.value)
      {
        _offerEntity.ReplaceHasBeenShown(true);
        popup.Open();
      }
    }

    public void Hide()
    {
      button.interactable = false;
      SetActive(false);
    }

    public void OnClick()
    {
      popup.Open();
    }

    private void SetActive(bool isActive)
    {
      _canvasGroup.interactable = isActive;
      _canvasGroup.blocksRaycasts = isActive;
      _canvasGroup.alpha = isActive ? 1 : 0;

      // The raycaster is optional.
      if (_raycaster != null)
        _raycaster.enabled = isActive;
    }
  }
}
