/*
 * Shows or hides this UI element by whether SkinsService reports the shown skin's config as
 * unlocked. It re-checks at Init, on entity updates and on each change-skin request.
 */
using UnityEngine;

namespace Zalvevex {	
    public class IsUnlockedUiBehaviour : SkinViewElementBehaviour, IChangeSkinRequestListener
    {
        [Zenject.Inject]private readonly Contexts _contexts;
        [Zenject.Inject]private readonly SkinsService _skinsService;
        public bool shouldBeEnabled;
        private GameObject _goCache;
		
        public override void Init(MetaEntity skinEntity)
        {
            base.Init(skinEntity);
			
            // No unlock event is subscribed here, so unlock state is only re-read on these
            // requests, updates and Init.
            _contexts.requests.CreateEntity().AddChangeSkinRequestListener(this);
            _goCache = this.gameObject;
            SetVisibility();
        }

        public override void UpdateEntity(MetaEntity skinEntity)
        {
            base.UpdateEntity(skinEntity);
            SetVisibility();
        }

        public void OnChangeSkinRequest(RequestsEntity entity, PlayerSkin skin)
        {
            SetVisibility();
        }

        private void SetVisibility()
        {
            var isUnlocked = _skinsService.IsUnlocked(_skinEntity.skin.config);
            // shouldBeEnabled true shows the element for unlocked skins; false shows it for locked
            // ones.
            _goCache.SetActive(isUnlocked == shouldBeEnabled);
        }
    }    
}
