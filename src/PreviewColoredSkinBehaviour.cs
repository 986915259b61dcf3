/*
 * Colors a skin preview with the light or dark player material, but only while the skin entity it
 * was given is unlocked. Init stores that entity and colors the preview at once if a level exists.
 * After that, change-colors requests and the unlocking of this exact entity recolor it. Both
 * listener entities are kept in fields so they can be destroyed together with this object.
 */
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.Combat;
using Zalvevex.Round;
using UnityEngine;
using Zenject;

namespace Zalvevex {
public class PreviewColoredSkinBehaviour : MonoBehaviour, IChangeColorsRequestListener, IUnlockedListener, ISkinPreviewElement {

    public bool IsLight;
    
    private ColoredElementBehaviour[] _elements;
    private CoreEntity _entity;
    
    [Inject] private readonly Contexts _contexts;
    [Inject] private readonly MaterialsSet _materials;
    [Inject] private readonly SkinsService _skinsService;
    
    private MetaEntity _skinEntity;
    private MetaEntity _colorsListenerEntity;
    private MetaEntity _unlockedListenerEntity;
    [Inject]
    private void Inject(Contexts contexts) {
        _colorsListenerEntity = contexts.meta.CreateEntity();
        _colorsListenerEntity.AddChangeColorsRequestListener(this);

        // Zenject fills injected fields before calling inject methods, so _contexts is set here
        // and refers to the same contexts as the parameter.
        _unlockedListenerEntity = _contexts.meta.CreateEntity();
        _unlockedListenerEntity.AddUnlockedListener(this);
    }

    private void OnDestroy() {
        // The isEnabled check avoids calling Destroy on an entity that has already been destroyed.
        if (_colorsListenerEntity != null && _colorsListenerEntity.isEnabled) {
            _colorsListenerEntity.Destroy();
        }
        if (_unlockedListenerEntity != null && _unlockedListenerEntity.isEnabled) {
            _unlockedListenerEntity.Destroy();
        }
    }
    
    
    public void ChangeColors(int newLevel, CurrentLevelConfig config) {
        // Before Init runs, _skinEntity is null, so any request arriving earlier is ignored; a
        // locked skin keeps whatever materials it already has.
        if (_skinEntity != null && _skinEntity.isUnlocked) {
            ChangeColor(config);
        }
    }

    private void ChangeColor(CurrentLevelConfig config) {
        // There is no separate particle pass here, so particle elements also take the player
        // material and use its "_Color" as their start color.
        _elements = GetComponentsInChildren<ColoredElementBehaviour>(true);
        var material = IsLight ? _materials.playerLight : _materials.playerDark;
        foreach (var element in _elements) {
            element.SetColor(material);
        }
    }

    public void OnUnlocked(MetaEntity skinEntity) {
        // This compares references, so only the entity passed to Init triggers recoloring.
        if (skinEntity == _skinEntity) {
            ChangeColors(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
        }
    }

    public void Init(MetaEntity skinEntity) {
        _skinEntity = skinEntity;
        // Without a level, the preview stays uncolored until a change-colors request or an unlock
        // arrives.
        if (_contexts.meta.hasLevel) {
            ChangeColors(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
        }
    }

    public void UpdateEntity(MetaEntity skinEntity) { }
}
}
