/*
 * Applies skin change requests, which SkinsService.EquipSkin creates. The requested PlayerSkin is
 * written onto the player entity, and then every entity with a SkinView is told to change.
 * Replacing CurrentEquippedSkin is also what SaveCurrentSkinSystem reacts to in order to persist
 * the choice.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class ChangeSkinSystem : ReactiveSystem<RequestsEntity>
    {
        readonly Contexts _contexts;
        [Inject] readonly SkinListConfig _skinConfig;
        IGroup<CoreEntity> _skinViews;

        public ChangeSkinSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
            // The group stays live, so views added later are notified too.
            _skinViews = _contexts.core.GetGroup(CoreMatcher.SkinView);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.ChangeSkinRequest.Added());
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasChangeSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            // Only the first collected request is applied, and any others in the same batch are
            // ignored.
            var e = entities[0];
            ChangeSkin(e);
        }

        void ChangeSkin(RequestsEntity e)
        {
            var newSkin = e.changeSkinRequest.skin;
            _contexts.core.playerEntity.ReplaceCurrentEquippedSkin(newSkin);

            NotifySkinViews(newSkin);
        }

        void NotifySkinViews(PlayerSkin newSkin)
        {
            foreach (var skinView in _skinViews)
            {
                skinView.skinView.instance.ChangeSkin(newSkin);
            }
        }
    }
}
