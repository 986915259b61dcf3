/*
 * Base asset for a shop entry that pairs a price with the item it grants. Subclasses decide
 * granting, availability, name and description. Purchase by default only charges the price and
 * passes on the callbacks.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    public abstract class ShopItem : ScriptableObject
    {
        [Inject] protected readonly Contexts _contexts;
        [Inject] protected readonly LocalizationService _localizationService;

        public Price price;
        public Item item;

        public abstract void Grant();

        public abstract bool IsAvailable();

        public abstract string GetLocalizedName();

        public abstract string GetDescription();

        public virtual void Purchase(System.Action succesCallback, System.Action failedCallback)
        {
            price.TryToPay(succesCallback, failedCallback);
        }
    }
}
