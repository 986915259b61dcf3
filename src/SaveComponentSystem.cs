/*
 * Base for reactive systems that persist one component type to storage under a fixed key.
 * Subclasses supply the component index. The trigger fires when that component is added to or
 * removed from an entity. Execute then writes a matching entity's component, or deletes the key if
 * none still has it, and raises the meta SaveRequest flag.
 */
using Entitas;
using Opencoding.CommandHandlerSystem;
using System.Collections.Generic;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public abstract class SaveComponentSystem<TEntity> : ReactiveSystem<TEntity>
    where TEntity : class, IEntity
    {
        private string _saveKey;
        private IMatcher<TEntity> _matcher;
        private Contexts _contexts;

        [Inject]
        private IStorageService _storage;

        protected abstract int GetComponentIDX();

        public SaveComponentSystem(Contexts contexts, Context<TEntity> context, string saveKey) : base(context)
        {
            _contexts = contexts;
            _saveKey = saveKey;
        }

        protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context)
        {
            // GetTrigger assigns _matcher, which SaveState reuses to tell additions from removals.
            _matcher = Matcher<TEntity>.AllOf(GetComponentIDX());
            return context.CreateCollector
            (_matcher.AddedOrRemoved());
        }

        protected override bool Filter(TEntity entity)
        {
            return true;
        }

        protected override void Execute(List<TEntity> entities)
        {
            SaveState(entities);

            _contexts.meta.flagSaveRequest = true;
        }

        private void SaveState(List<TEntity> entites)
        {
            foreach (var e in entites)
            {
                // Removed entities fail the match, so only a collected entity still holding the
                // component is saved; if several do, the first one in the list wins.
                if (_matcher.Matches(e))
                {
                    _storage.SetObject(_saveKey, e.GetComponent(GetComponentIDX()));
                    return;
                }
            }

            _storage.DeleteKey(_saveKey);
        }
    }
}
