/*
 * Serializable store-product description edited in the inspector. productId is the key used for
 * lookups and purchases, and isConsumable decides whether a purchase is remembered.
 */
namespace Zalvevex.Common
{
    using System;
    using UnityEngine;

	[Serializable]
	public class InAppDefinition
	{
	    [Tooltip("User friendly name - for inspectors")]
	    public string name;
	    [Tooltip("Editor only helper")]
	    public int suggestedPrice;
	    [Tooltip("Product id for this InApp purchase")]
	    public string productId;
	    [Tooltip("Consumable products can be purchased many times (coin sacks); Non-consumables are bought once (remove ads)")]
	    public bool isConsumable;
	}
}
