/*
 * Applies the board material to the first ColoredElementBehaviour on this object or its children
 * when injected. It applies the board material again every time the game state becomes
 * PreGameplay.
 */
using Zalvevex;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex {

public class ColoredTileBehaviour : UnityEngine.MonoBehaviour, IGameStateListener {
    private ColoredElementBehaviour _element;

    [Inject] LevelsService _levelsService;
    [Inject] private readonly MaterialsSet _materials;


    [Inject]
    private void Init(Contexts contexts) {
        contexts.meta.CreateEntity().AddGameStateListener(this);
        // The element is used immediately after the lookup, so one must exist on this object or
        // below it.
        _element = GetComponentInChildren<ColoredElementBehaviour>();
        _element.SetColor(_materials.board);
    }

    public void StateChanged(GameState prev, GameState current) {
        if (current == GameState.PreGameplay) {
            _element.SetColor(_materials.board);
        }
    }
}
}
