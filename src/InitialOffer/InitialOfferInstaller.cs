/*
 * Zenject installer asset that binds the configured special offer item instance and one shared
 * InitialOfferService for injection.
 */
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace Zalvevex.InitialOffer
{
  [CreateAssetMenu(menuName = "Config/Initial Offer Installer")]
  public class InitialOfferInstaller : ScriptableObjectInstaller
  {
    public SpecialOfferShopItem initialOfferItem;

    public override void InstallBindings()
    {
      Container.BindInstance(initialOfferItem);
      Container.Bind<InitialOfferService>().AsSingle();
    }
  }
}
