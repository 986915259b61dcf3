/*
 * Binds a toggle to SoundsService.MusicIsEnabled. The initial state is read from the service at
 * Awake, and every value change is written back to it.
 */
using UnityEngine;

namespace Zalvevex
{
    public class MusicToggle : CustomToogle
    {
        [Zenject.Inject] private readonly SoundsService _sounds;
        
        private Contexts _contexts;

        [Zenject.Inject]
        private void Init(Contexts contexts)
        {
            _contexts = contexts;
        }

        protected override void Awake()
        {
            // Assigned before base.Awake so the stored setting is in place when the base class's
            // Awake runs.
            _startEnabled = _sounds.MusicIsEnabled;
            base.Awake();
        }

        protected override void UpdateToogle()
        {
            base.UpdateToogle();
        }

        protected override void ValueChanged(bool value)
        {
            _sounds.MusicIsEnabled = value;
        }
    }
}
