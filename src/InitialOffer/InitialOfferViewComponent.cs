/*
 * Ui component referencing an initial-offer view that the show and hide systems call.
 */
using UnityEngine;

namespace Zalvevex.InitialOffer
{
  [Ui]
  public class InitialOfferViewComponent : Entitas.IComponent
  {
    public IInitialOfferView instance;
  }
}
