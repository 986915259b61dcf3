/*
 * Inventory item asset, created from the Skin/Skin Item menu, that holds a PlayerSkin reference
 * and receives Contexts by injection.
 */
using System;
using Entitas;
using Entitas.Unity;
using Zalvevex.Common;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/Skin Item")]
    public class SkinItem : Item
    {
        public PlayerSkin skin;
        [Inject] readonly Contexts _contexts;

        public override void Receive()
        {
        }
    }
}
