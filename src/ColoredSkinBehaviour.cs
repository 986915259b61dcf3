/*
 * Recolors every colored element under this object for the player's skin. First all elements get
 * the light or dark player material; then particle elements are switched to the friendly-particle
 * material and the level's player-particle color. Recoloring happens on injection when a level
 * exists, on each change-colors request, and on a skin-change request for an unlocked skin.
 */
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.Combat;
using Zalvevex.Round;
using UnityEngine;
using Zenject;

namespace Zalvevex {
public class ColoredSkinBehaviour : MonoBehaviour, IChangeColorsRequestListener, IChangeSkinRequestListener {

    public bool IsLight;
    
    private ColoredElementBehaviour[] _elements;
    private CoreEntity _entity;
    
    [Inject] private readonly Contexts _contexts;
    [Inject] private readonly ComponentCache _componentCache;
    [Inject] private readonly EnemyPositionIndex _enemyPositionIndex;
    [Inject] private readonly MaterialsSet _materials;
    [Inject] private readonly SkinsService _skinsService;
    
    [Inject]
    private void Init(Contexts contexts) {
        contexts.meta.CreateEntity()
            .AddChangeColorsRequestListener(this);
            
        contexts.requests.CreateEntity()
            .AddChangeSkinRequestListener(this);

        // Zenject fills injected fields before calling inject methods, so _contexts is already set
        // here. The step is skipped when no level has been set yet, because the config lookup
        // needs the level entity.
        if (_contexts.meta.hasLevel) {
            ChangeColors(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
        }
    }
    
    public void ChangeColors(int newLevel, CurrentLevelConfig config) {
        ChangeColor(config);
    }

    private void ChangeColor(CurrentLevelConfig config) {
        // Inactive children are included, and the search is repeated on every call so that
        // elements added later are picked up.
        _elements = GetComponentsInChildren<ColoredElementBehaviour>(true);
        var material = IsLight ? _materials.playerLight : _materials.playerDark;
        foreach (var element in _elements) {
            element.SetColor(material);
        }
        // Particle elements already received the player material in the first loop, and this pass
        // overrides it. The Color overload changes only the particle start color, so the renderer
        // keeps the friendly-particle material while the particles take PlayerParticles.
        _elements = GetComponentsInChildren<ColoredParticleBehaviour>(true);
        foreach (var element in _elements) {
            element.SetColor(_materials.friendlyParticle);
            element.SetColor(config.CurrentColors.PlayerParticles);
        }
    }

    public void OnChangeSkinRequest(RequestsEntity entity, PlayerSkin skin) {
        // A request for a locked skin leaves the current colors unchanged.
        if (_skinsService.IsUnlocked(skin)) {
            ChangeColors(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
        }
    }
}
}
