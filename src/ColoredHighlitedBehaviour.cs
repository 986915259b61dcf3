/*
 * Applies the boardHighlited material to the first ColoredElementBehaviour found on this object or
 * its children when injected. It reapplies that material every time the game state switches to
 * PreGameplay.
 */
using Zalvevex;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex {

public class ColoredHighlitedBehaviour : UnityEngine.MonoBehaviour, IGameStateListener {
    private ColoredElementBehaviour _element;

    [Inject] LevelsService _levelsService;
    [Inject] private readonly MaterialsSet _materials;

    [Inject]
    private void Init(Contexts contexts) {
        contexts.meta.CreateEntity().AddGameStateListener(this);
        // GetComponentInChildren also searches this object itself, and the element is used
        // straight away, so one must exist.
        _element = GetComponentInChildren<ColoredElementBehaviour>();
        _element.SetColor(_materials.boardHighlited);
    }

    public void StateChanged(GameState prev, GameState current) {
        if (current == GameState.PreGameplay) {
            _element.SetColor(_materials.boardHighlited);
        }
    }
}
}
