/*
 * Binds a material and a colour under the id "unaffordable" so injection sites can request them by
 * that id.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class UIGrayScaleMaterialInstaller : MonoInstaller
    {
        public Material grayscale;
        public Color color;

        public override void InstallBindings()
        {
            Container.BindInstance(grayscale).WithId("unaffordable");
            Container.BindInstance(color).WithId("unaffordable");
        }
    }
}
