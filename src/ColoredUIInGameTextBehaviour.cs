/*
 * Colors in-game TextMeshPro text with the level's primary or secondary in-game UI color, chosen
 * by IsLeadingColor. This happens once when injected and again on every change-colors request.
 */
using Zalvevex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {

[RequireComponent(typeof(TextMeshProUGUI))]
public class ColoredUiInGameTextBehaviour : MonoBehaviour, IChangeColorsRequestListener {

    public bool IsLeadingColor;
    
    private TextMeshProUGUI _text;

    [Inject]
    private void Init(Contexts contexts) {
        // The text component is cached before the first ChangeColors call below, which reads it.
        _text = GetComponent<TextMeshProUGUI>();
        contexts.meta.CreateEntity()
            .AddChangeColorsRequestListener(this);
        
        ChangeColors(contexts.meta.level.value, contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
    }
    
    public void ChangeColors(int newLevel, CurrentLevelConfig config) {
        // These are the InGameUI colors, distinct from the UIPrimary and UISecondary colors used
        // by other text; FillAlpha is applied to the chosen one.
        _text.color = IsLeadingColor ? config.CurrentColors.InGameUIPrimary.FillAlpha() 
            : config.CurrentColors.InGameUISecondary.FillAlpha();
    }
}
}
