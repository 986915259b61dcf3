/*
 * Meta component holding the moment the offer ends, compared against the unbiased current time.
 */
using System;
using Entitas;

namespace Zalvevex.InitialOffer
{
  [Meta]
  public class InitialOfferExpirationTimeComponent : IComponent
  {
    public DateTime value;
  }
}
