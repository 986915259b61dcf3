/*
 * Feature that groups the system refreshing in-app item listeners once the store is ready.
 */
using DG.Tweening;
using Entitas;

namespace Zalvevex
{
  public class InAppSystem : InjectableFeature
  {
    public InAppSystem(Contexts contexts)
    {
      Add(new RefreshInAppItemSystem(contexts));
    }
  }
}
