/*
 * Unique Ui flag, set by InitialOfferPopupBehaviour while the offer popup window is open.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.InitialOffer
{
  [Ui, Unique]
  public class InitialOfferPopupOpenComponent : Entitas.IComponent
  {
  }
}
