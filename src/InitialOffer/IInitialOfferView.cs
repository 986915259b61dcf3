/*
 * Declares a view that shows an offer entity and hides it again.
 */
using UnityEngine;

namespace Zalvevex.InitialOffer
{
    public interface IInitialOfferView
    {
        void Show(MetaEntity offerEntity);
        void Hide();
    }
}
