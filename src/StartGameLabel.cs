/*
 * Animates the start label with DOTween as the game state changes. The label pops in for
 * PreGameplay and shrinks and fades out for Gameplay, while GameOver reveals the separate restart
 * object.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using Zenject;

namespace Zalvevex {
    public class StartGameLabel : MonoBehaviour, IGameStateListener {
        [Inject]
        private readonly Contexts _contexts;

        public TextMeshProUGUI restart;

        private TextMeshProUGUI _label;
        private Sequence        _showSeq;
        private Sequence        _hideSeq;

        private GameObject      _gameObject;

        private void Awake() {
            _gameObject  = gameObject;
            _label       = GetComponent<TextMeshProUGUI>();

            // Both sequences are kept after completing, so Restart can replay them on every state
            // change instead of building new tweens.
            _showSeq = DOTween
                        .Sequence()
                        .Insert(0f, _label.rectTransform.DOScale(Vector3.one, 1f).SetEase(Ease.OutBounce))
                        .Insert(0f, _label.DOFade(1f, 1f).SetEase(Ease.Linear))
                        .SetAutoKill(false);
            _hideSeq = DOTween
                        .Sequence()
                        .Insert(0f, _label.rectTransform.DOScale(Vector3.zero, 1f).SetEase(Ease.Linear))
                        .Insert(0f, _label.DOFade(0f, 1f).SetEase(Ease.Linear))
                        .SetAutoKill(false);

            // The label starts invisible, at zero scale and zero alpha, until the first
            // PreGameplay plays the show sequence.
            _label.rectTransform.localScale = Vector3.zero;
            _label.alpha = 0f;

            // _contexts must already be injected here, since Awake registers the listener.
            _contexts.meta.CreateEntity().AddGameStateListener(this);
        }

        public void StateChanged(GameState prev, GameState current) {
            // Other states leave the label and the restart object as they are.
            if (current == GameState.PreGameplay) {
                ShowTapToStart();
                restart.gameObject.SetActive(false);
            }
            else if (current == GameState.Gameplay) {
                ShowGo();
            }
            else if (current == GameState.GameOver) {
                ShowRestart();
                
            }
        }

        private void ShowTapToStart() {
            _showSeq.Restart();
        }

        private void ShowRestart() {
            restart.gameObject.SetActive(true);
        }

        private void ShowGo() {
            _hideSeq.Restart();
        }
    }
}
