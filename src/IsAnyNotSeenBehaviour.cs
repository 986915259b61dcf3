/*
 * Shows this GameObject only while SkinsService reports at least one not-seen skin, and re-checks
 * whenever the NotSeen flag is added to or removed from a meta entity.
 */
using Zenject;
using UnityEngine;

namespace Zalvevex
{
    public class IsAnyNotSeenBehaviour : MonoBehaviour, INotSeenListener, INotSeenRemovedListener
    {
        
        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly SkinsService _skinsService;

        GameObject _goCache;

        /// <summary>
        /// Runs as a Zenject injection method after the fields above are filled, so both services
        /// are ready here.
        /// </summary>
        [Inject]
        public void Init()
        {
            // Each listener lives on its own new meta entity, and the initial check follows
            // immediately so visibility is correct before any change.
            _contexts.meta.CreateEntity().AddNotSeenListener(this);
            _contexts.meta.CreateEntity().AddNotSeenRemovedListener(this);

            _goCache = gameObject;
            SetVisibility();
        }
        public void OnNotSeen(MetaEntity entity)
        {
            SetVisibility();
        }

        public void OnNotSeenRemoved(MetaEntity entity)
        {
            SetVisibility();
        }

        void SetVisibility(){
            _goCache.SetActive(_skinsService.NotSeenSkinsCount() > 0);
        }
    }
}
