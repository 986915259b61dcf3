/*
 * Tints a UI Image with the level's primary or secondary UI color, chosen by IsLeadingColor. This
 * happens once when injected and again on every change-colors request.
 */
using Zalvevex;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {

[RequireComponent(typeof(Image))]
public class ColoredUiImageBehaviour : MonoBehaviour, IChangeColorsRequestListener {

    public bool IsLeadingColor;
    
    private Image _image;

    [Inject]
    private void Init(Contexts contexts) {
        // The image is cached first, because ChangeColors reads it right after the listener is
        // registered.
        _image = GetComponent<Image>();
        contexts.meta.CreateEntity()
            .AddChangeColorsRequestListener(this);
        
        ChangeColors(contexts.meta.level.value, contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
    }
    
    public void ChangeColors(int newLevel, CurrentLevelConfig config) {
        // FillAlpha is applied to the selected UI color.
        _image.color = IsLeadingColor ? config.CurrentColors.UIPrimary.FillAlpha() 
            : config.CurrentColors.UISecondary.FillAlpha();
    }
}
}
