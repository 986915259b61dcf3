/*
 * Panel or window that presents the initial offer and buys it. As a panel (useAsWindow false) it
 * registers as an initial-offer view, so the view systems call its Show and Hide. As a window it
 * is hidden at start and opens its Window when shown. A click buys the offer's in-app currency,
 * and when the configured trigger fires, the offer is removed through InitialOfferService and an
 * optional window is closed.
 */
using System;
using System.Linq;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.InitialOffer;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
  public class InitialOfferPanelBehaviour : MonoBehaviour, IInitialOfferView
  {
    public Counter counter;
    public Button button;
    public InitialOfferItemsBehaviour itemsBehaviour;

    public bool useAsWindow;
    public Image progress;

    public Window _windowToCloseOnPurchase;
    public Trigger trigger;

    [Inject] private readonly Contexts _contexts;
    [Inject] private readonly ModalService _modalService;
    [Inject] private readonly InAppService _inAppService;
    [Inject] private readonly InitialOfferService _initialOfferService;

    private MetaEntity _offerEntity;
    private GameObject _gameObject;
    private string _itemPrice = string.Empty;
    private SpecialOfferShopItem _shopItem;
    private Window _window;
    private SkinItem _skinItem;

    [Inject]
    protected void Inject()
    {
      _window = GetComponent<Window>();
      _gameObject = gameObject;

      // Window-mode instances are not registered, so the view systems never show or hide them.
      if (!useAsWindow)
      {
        _contexts.ui.CreateEntity().AddInitialOfferView(this);
      }

      trigger.Subscribe(SuccessfullOperation);
      button.onClick.AddListener(OnClick);
    }

    private void Start()
    {
      var group = _contexts.meta.GetGroup(MetaMatcher.ActiveInitialOffer);
      // Shows the first existing offer directly, which covers an offer created before this panel
      // started.
      if (group.count == 0 || useAsWindow)
      {
        Hide();
      }
      else
      {
        Show(group.GetEntities()[0]);
      }
    }

    public void Show(MetaEntity entity)
    {
      _offerEntity = entity;
      _shopItem = _offerEntity.activeInitialOffer.value;
      // The offer's item must be a BundleItem or this cast throws; the skin is the first SkinItem
      // in the bundle, or null if there is none.
      var items = ((BundleItem) _shopItem.item).items;
      _skinItem = (SkinItem) items.FirstOrDefault(item => item is SkinItem);
      // The counter is optional.
      if (counter != null)
      {
        counter.Set(entity.initialOfferExpirationTime.value, true);
      }

      itemsBehaviour.SetItems(_skinItem);

      _gameObject.SetActive(true);

      if (useAsWindow && _window != null)
      {
        _window.Open();
      }
    }

    public void Hide()
    {
      _gameObject.SetActive(false);

      if (useAsWindow && _window != null)
      {
        _window.Close();
      }
    }

    public void OnClick()
    {
      BuyOffer();
    }

    public void BuyOffer()
    {
      // Uses the shop item cached by Show, and the price currency must be an InAppCurrency.
      _inAppService.BuyInApp((InAppCurrency) _shopItem.price.currency);
    }

    private void SuccessfullOperation()
    {
      // Flags every active offer entity for destruction.
      _initialOfferService.RemoveInitialOffer();
      if (_windowToCloseOnPurchase != null)
      {
        _windowToCloseOnPurchase.Close();
      }
    }

    private string BuildContentString(BundleItem bundle)
    {
      var builder = string.Empty;
      foreach (var item in bundle.items)
      {
        builder = builder + item.name + "\n";
      }

      return builder;
    }
  }
}
