/*
 * Shows one pooled icon per extra life in a panel. In Awake it registers itself as an extra-lives
 * listener on a new core entity, prewarms three icons and destroys any children already in the
 * panel. Each count change is compared with the stack of displayed icons. Surplus icons are popped
 * and play their hide animation before going back to the pool; missing icons are created, parented
 * under the panel and pushed. Because the icons are kept in a stack, the most recently added icon
 * is removed first.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Effect.ExtraLifes
{
    public class ExtraLifesPanelBehaviour : MonoBehaviour, IExtraLifesChangeListener
    {
        public GameObject LifesIconPrefab;

        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly ObjectPoolService _objectPool;
        
        private Stack<ExtraLifesPanelElement> _displayedIcons;

        private Transform _transformCache;
        
        private void Awake()
        {
            var entity = _contexts.core.CreateEntity();
            entity.AddExtraLifesChangeListener(this);

            _displayedIcons = new Stack<ExtraLifesPanelElement>();
            _objectPool.Prewarm(LifesIconPrefab, 3);

            _transformCache = transform;

            ClearPanel();
        }

        private void ClearPanel()
        {
            // No icon has been created yet at this point, so these children were authored into the
            // panel; they are destroyed outright rather than pooled.
            foreach (Transform child in transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// Returns every displayed icon to the pool at once, skipping the hide animation, and
        /// empties the stack.
        /// </summary>
        public void Clear()
        {
            foreach (var icon in _displayedIcons)
            {
                _objectPool.Destroy(icon.gameObject);
            }
            _displayedIcons.Clear();
        }
        
        public void OnExtraLifesChanged(int newCount)
        {
            // Example: with 3 icons shown, a count of 1 pops two and a count of 5 adds two.
            if (_displayedIcons.Count == newCount)
            {
                return;
            }
            
            if (_displayedIcons.Count > newCount)
            {
                RemoveIcons(_displayedIcons.Count - newCount);
            }
            else
            {
                AddIcons(newCount - _displayedIcons.Count);
            }
        }

        private void RemoveIcons(int count)
        {
            for (int i = 0; i < count; i++)
            {
                var icon = _displayedIcons.Pop();

                // The icon leaves the stack immediately but returns to the pool only when its
                // animation calls back. The closure captures the icon declared inside this loop
                // pass, so each callback frees its own icon.
                icon.Hide(() => {
                    _objectPool.Destroy(icon.gameObject);
                });
            }
        }

        private void AddIcons(int count)
        {
            for (int i = 0; i < count; i++)
            {
                var icon = _objectPool.Create(LifesIconPrefab);
                // Resetting local position and scale after parenting places every reused icon the
                // same way in the panel.
                icon.transform.SetParent(_transformCache);
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = Vector3.one;
                var component = icon.GetComponent<ExtraLifesPanelElement>();
                component.Show();
                _displayedIcons.Push(icon.GetComponent<ExtraLifesPanelElement>());
            }
        }
    }
}
