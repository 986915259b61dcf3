/*
 * Binds TutorialService as a singleton and queues each assigned condition asset for injection.
 * Their _contexts fields are filled during container setup, not right away.
 */
using Zenject;
using UnityEngine;

namespace Zalvevex.Conditions
{
    [CreateAssetMenu(menuName = "Conditions/Conditions Installer")]
    public class ConditionsInstaller: ScriptableObjectInstaller
    {
        public Condition[] conditions;
        
        public override void InstallBindings()
        {
            Container.Bind<Tutorial.TutorialService>().AsSingle();
            foreach (var condition in conditions)
            {
                Container.QueueForInject(condition);
            }
        }
    }
}
