/*
 * Fires when the lifetime count of finished games reaches the threshold. It registers as a meta
 * listener on injection; the stat it reads on demand comes from the single entity that
 * NumberOfGamesSystem creates and replaces.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/NumberOfGamesTrigger")]
    public class NumberOfGamesTrigger : ProgressionTrigger, INumberOfGamesListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddNumberOfGamesListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.NumberOfGames);
        }

        public void OnNumberOfGames(MetaEntity entity, int value)
        {
            TryNotify(value);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().numberOfGames.value;
    }
}
