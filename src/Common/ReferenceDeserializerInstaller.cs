/*
 * Zenject installer asset that binds the assigned ReferenceDeserializer instance and a
 * LocalizationService singleton; the currency configs inject that service for their format
 * strings.
 */
using Zalvevex.Common.CSV;
using Zenject;
using UnityEngine;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "CSV/Reference Deserializer Installer")]
    public class ReferenceDeserializerInstaller : ScriptableObjectInstaller
    {
        public ReferenceDeserializer referenceDeserializer;
        
        public override void InstallBindings()
        {
            Container.BindInstance(referenceDeserializer).AsSingle();
            Container.Bind<LocalizationService>().AsSingle();
        }
    }
}
