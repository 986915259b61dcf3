/*
 * Toggles this GameObject by whether the shown skin is premium and still locked. Premium means its
 * unlock trigger is an InAppTrigger. It re-evaluates at Init, on entity updates and on every
 * change-skin request.
 */
using UnityEngine;

namespace Zalvevex {	
    public class IsPremiumSkinBehaviour : SkinViewElementBehaviour, IChangeSkinRequestListener
    {
        public bool shouldBeEnabled;
		
        [Zenject.Inject]private readonly Contexts _contexts;
        [Zenject.Inject]private readonly SkinsService _skinsService;
        private GameObject _goCache;
		
        public override void Init(MetaEntity skinEntity)
        {
            base.Init(skinEntity);
			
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
            var isPremium = _skinEntity.skin.config.unlockedOn is InAppTrigger;
            
            // Example: a locked in-app skin gives true, so the object shows when shouldBeEnabled
            // is true. An unlocked skin, or one with another trigger, gives false, so the object
            // shows only when shouldBeEnabled is false.
            _goCache.SetActive(((isPremium && !isUnlocked) == shouldBeEnabled));
        }
    }    
}
