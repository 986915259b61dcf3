/*
 * Zenject ScriptableObject installer whose only binding step is StorageInstaller.Install on its
 * container.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenuAttribute(menuName = "Config/Storage Installer")]
    public class StorageScriptableInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            StorageInstaller.Install(Container);
        }
    }
}
