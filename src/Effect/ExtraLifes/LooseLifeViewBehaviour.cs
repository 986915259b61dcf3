/*
 * Plays a sprite animation each time the reported extra-life count falls, by registering itself on
 * Awake as an extra-lives change listener on a new core entity.
 */
using Entitas;
using UnityEngine;
using Zenject;
using Zalvevex.Common;

namespace Zalvevex.Effect.ExtraLifes
{
    
    public class LooseLifeViewBehaviour:MonoBehaviour,IExtraLifesChangeListener
    {
        public UISpriteAnimationControlled _spriteAnimation;
        
        [Inject]
        private readonly Contexts _contexts;

        private int _lifesCount;

        private void Awake()
        {
            var entity = _contexts.core.CreateEntity();
            entity.AddExtraLifesChangeListener(this);
        }

        public void OnExtraLifesChanged(int newCount)
        {
            // Only a drop animates: 3 to 2 plays, 2 to 3 does not. The stored count starts at 0.
            if (newCount < _lifesCount)
            {
                _spriteAnimation.Play();
            }
            _lifesCount = newCount;
        }
    }
}
