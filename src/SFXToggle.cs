/*
 * Toggle bound to the effects on/off setting. Awake sets its start state from the stored setting
 * before the base Awake runs, and each change is written back through SoundsService, which
 * persists it.
 */
using UnityEngine;
using UnityEngine.UI;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class SFXToggle : CustomToogle
    {
        Contexts _contexts;
        [Inject] readonly SoundsService _sounds;

        [Inject]
        void Init(Contexts contexts)
        {
            _contexts = contexts;
        }

		protected override void Awake()
		{
            _startEnabled = _sounds.SFXIsEnabled;
			base.Awake();
		}

		protected override void UpdateToogle()
        {
            base.UpdateToogle();
        }

        protected override void ValueChanged(bool value)
        {
            _sounds.SFXIsEnabled = value;
        }
    }
}
