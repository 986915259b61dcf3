/*
 * Abstract Currency subtype that adds no members of its own.
 */
using UnityEngine;
using Zalvevex.Common;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Currencies/AchievementCurrency")]
    public abstract class AchievementCurrencyConfig: Currency
    {
    }
}
