/*
 * Opens its Window while the meta ReviveState equals openOnState and closes it otherwise.
 * Injection registers it as a listener on a new meta entity, Start syncs the window with the state
 * at that moment, and later changes arrive through OnReviveStateChanged.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Revive;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Window))]
    public class ReviveStateWindow : MonoBehaviour, IReviveStateListener
    {
        public ReviveState openOnState;
        public TextMeshProUGUI progress;

        Window _window;
        Contexts _contexts;

        void Awake()
        {
            _window = GetComponent<Window>();
        }

        [Inject]
        protected void Init(Contexts contexts)
        {
            MetaEntity meta = contexts.meta.CreateEntity();
            meta.AddReviveStateListener(this);
            _contexts = contexts;
        }

        void Start()
        {
            if (_contexts.meta.reviveState.current == openOnState && !_window.IsActive)
                _window.Open();

            if (_contexts.meta.reviveState.current != openOnState && _window.IsActive)
                _window.Close();
        }

        public void OnReviveStateChanged(ReviveState reviveState)
        {
            if (reviveState == openOnState)
                _window.Open();
            else if (reviveState == ReviveState.CountdownPaused)
                return;
            else if (_window.IsActive)
                _window.Close();
        }
    }
}
