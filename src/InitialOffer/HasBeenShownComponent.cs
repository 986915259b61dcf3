/*
 * Meta component recording whether the offer popup has already opened automatically.
 */
using Entitas;

namespace Zalvevex.InitialOffer
{
  [Meta]
  public class HasBeenShownComponent : IComponent
  {
    public bool value;
  }
}
