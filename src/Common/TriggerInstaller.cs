/*
 * Queues the listed trigger, callback and sequence assets for injection so Zenject runs their
 * Inject methods; without this, triggers would have no subscriber list and sequences neither an
 * update manager nor a trigger subscription.
 */
using UnityEngine;
using Zenject;
namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Installers / Trigger Installer")]
    public class TriggerInstaller : ScriptableObjectInstaller<TriggerInstaller>
    {
        public Trigger[] triggers;
        public Callback[] callbacks;
        public CallbackSequence[] sequences;
        public override void InstallBindings()
        {
            foreach (var trigger in triggers)
            {
                Container.QueueForInject(trigger);
            }

            foreach (var callback in callbacks)
            {
                Container.QueueForInject(callback);
            }

            foreach (var sequence in sequences)
            {
                Container.QueueForInject(sequence);
            }
        }
    }
}//End of namespace Zalvevex
