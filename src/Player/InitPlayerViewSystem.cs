/*
 * Links the scene GameObject tagged Player to the player entity and copies its IActor and
 * ISkinView components onto the entity when present. It also registers itself as a storage reload
 * listener and unlinks that GameObject when storage reloads.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;
using Zenject;

namespace Zalvevex.Player
{
    public class InitPlayerViewSystem : IInitializeSystem, IStorageReloadListener
    {
        private readonly Contexts _contexts;
        [Inject]
        private readonly PlayerConfig _playerConfig;

        public InitPlayerViewSystem(Contexts contexts)
        {
            _contexts = contexts;
            // Creates a meta entity only to hold this listener.
            _contexts.meta.CreateEntity().AddStoregeReloadListener(this);
        }

        public void Initialize()
        {
            InitializePlayer();
        }

        public void StorageReloaded()
        {
            var player = GameObject.FindGameObjectWithTag("Player");
            player.Unlink();
        }

        private void InitializePlayer()
        {
            CoreEntity playerEntity = _contexts.core.playerEntity;
            // Needs the player entity created in HandleRoundStartSystem.Initialize, which
            // PlayerSystem adds earlier, and a tagged GameObject in the scene.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            player.Link(playerEntity, _contexts.core);
            IActor actor = player.GetComponent<IActor>();

            if (actor != null)
            {
                playerEntity.AddActor(actor);
            }


            ISkinView skinView = player.GetComponent<ISkinView>();
            if (skinView != null)
            {
                playerEntity.AddSkinView(skinView);
            }
        }
    }
}
