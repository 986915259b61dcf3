/*
 * When the game enters PreGameplay, creates the initial offer entity, but only if none exists, the
 * offer's product is not owned and the offer is still available. The expiration moment is kept in
 * storage as a DateTime binary value, so the countdown survives restarts. A fresh offer expires at
 * the current time plus a duration read from remote settings. Creating the entity lets
 * InitialOfferActivateSystem persist it and ShowInitialOfferViewSystem display it.
 */
using System;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.InitialOffer
{
  public class InitInitialOfferSystem : EnterGameStateSystem
  {
    [Inject] private readonly SpecialOfferShopItem _initialItem;
    [Inject] private readonly Common.IStorageService _storage;
    [Inject] private readonly Common.InAppService _inAppService;

    private readonly IGroup<MetaEntity> _initialOffers;
    private string _initialOfferDurationKey = "initialOfferMinutesDuration";

    public InitInitialOfferSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
    {
      _contexts = contexts;
      _initialOffers = _contexts.meta.GetGroup(MetaMatcher.ActiveInitialOffer);
    }

    protected override void OnEnter(GameState previous)
    {
      InitInitialOffer();
    }

    private void InitInitialOffer()
    {
      // An offer entity already exists, so entering PreGameplay again does not create a second
      // one.
      if (_initialOffers.count > 0)
        return;

      // The price currency must be an InAppCurrency, since any other type makes this cast throw.
      var currency = (InAppCurrency) _initialItem.price.currency;
      var isBought = _inAppService.IsBought(currency);
      if (isBought)
        return;

      //If available
      var available = _storage.GetBool("tbs.meta.initialOfferAvailable", true) &&
                      _initialItem.IsAvailable();

      var expireDate = _storage.GetLong("tbs.meta.initialExpirationDate", -1);
      if (available)
      {
        // -1 is the storage default, meaning no offer has been started yet.
        var doesntExist = expireDate == -1;
        //Check values
        if (doesntExist)
        {
          //Create expiration time
          var duration =
            UnityEngine.RemoteSettings.GetFloat(_initialOfferDurationKey, _initialItem.durationMinutes);
          var time = UnbiasedTime.Instance.Now().AddMinutes(duration);
          expireDate = time.ToBinary();
        }

        // An expiry loaded from storage may already be in the past, which the next check handles.
        var expireTime = DateTime.FromBinary(expireDate);

        if (expireTime > UnbiasedTime.Instance.Now())
        {
          //Create entity
          var entity = _contexts.meta.CreateEntity();
          entity.AddActiveInitialOffer(_initialItem);
          entity.AddInitialOfferExpirationTime(expireTime);

          // Only a freshly started offer gets HasBeenShown false, which lets the reminder open the
          // popup once; an offer restored from storage gets no such component.
          if (doesntExist)
          {
            entity.AddHasBeenShown(false);
          }
        }
        else
        {
          // An expired offer is switched off in storage, so later entries into PreGameplay skip it
          // at the availability check.
          _storage.SetBool("tbs.meta.initialOfferAvailable", false);
        }
      }
    }
  }
}
