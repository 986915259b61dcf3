/*
 * Tints a UI Image with the level's top or bottom background start color, chosen by isTop, once
 * when injected and again on every change-colors request.
 */
using Zalvevex;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {

[RequireComponent(typeof(Image))]
public class ColoredGameStartUiImageBehaviour : MonoBehaviour, IChangeColorsRequestListener {

    public bool isTop;
    
    private Image _image;

    [Inject]
    private void Init(Contexts contexts) {
        // The image is cached before the listener is registered, because ChangeColors reads it
        // immediately afterwards.
        _image = GetComponent<Image>();
        contexts.meta.CreateEntity()
            .AddChangeColorsRequestListener(this);
        
        ChangeColors(contexts.meta.level.value, contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
    }
    
    public void ChangeColors(int newLevel, CurrentLevelConfig config) {
        // FillAlpha is applied to the chosen color before it is assigned.
        _image.color = isTop
            ? config.CurrentColors.BGStartTop.FillAlpha()
            : config.CurrentColors.BGStartBottom.FillAlpha();
    }
}
}
