/*
 * Enables its Cinemachine virtual camera only while the game state is one of activeStates. It
 * registers itself as a meta game state listener when injected and drops that registration when
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using Cinemachine;
using Zenject;

namespace Zalvevex {
    public class GameStateCameraBehaviour : MonoBehaviour, IGameStateListener {
        public List<GameState> activeStates;

        private CinemachineVirtualCamera _camera;
        private MetaEntity _listenerEntity;

        private void Awake() {
            _camera = GetComponent<CinemachineVirtualCamera>();
        }

        [Inject]
        protected void Init(Contexts contexts) {
            _listenerEntity = contexts.meta.CreateEntity();
            _listenerEntity.AddGameStateListener(this);
        }

        private void OnDestroy() {
            // isEnabled turns false once an entity is destroyed, so this check avoids destroying
            // it a second time.
            if (_listenerEntity != null && _listenerEntity.isEnabled) {
                _listenerEntity.Destroy();
            }
            _listenerEntity = null;
        }

        public void StateChanged(GameState prev, GameState current) {
            if (activeStates.Contains(current)) {
                _camera.enabled = true;
            }
            else if (_camera.enabled) {
                _camera.enabled = false;
            }
        }
    }
}
