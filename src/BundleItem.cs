/*
 * Grants a bundle by calling Receive on each contained item, in list order; an empty list grants
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Purchases/Bundle Item")]
    public class BundleItem : Item
    {
        public List<Item> items;

        public override void Receive()
        {
            foreach (var item in items)
            {
                item.Receive();
            }
        }
    }
}
