/*
 * Meta component holding the offer item; its presence marks an entity as the live initial offer.
 */
using UnityEngine;

namespace Zalvevex.InitialOffer
{
  [Meta]
  public class ActiveInitialOfferComponent : Entitas.IComponent
  {
    public SpecialOfferShopItem value;
  }
}
