using Zalvevex.Common;
using TMPro;
using UnityEngine;
using Zenject;

/// <summary>
/// Unity UI behaviour that finds its TextMeshProUGUI in Awake, refreshes it there, and refreshes it
/// again on each language change from LocalizationService.
/// </summary>
public class DisableAdsLabel : MonoBehaviour
{
    [Inject] private readonly LocalizationService _localizationService;

    TextMeshProUGUI _text;

    const string IAP_DISABLES_ADS = "NO_ADS";
    const string ADS_DISABLED = "ADS_DISABLED";

    void Awake()
    {
        _text = GetComponent<TextMeshProUGUI>();
        Refresh();
    }

    void Start()
    {
        _localizationService.OnLanguageChange += OnLanguageChange;
    }

    void OnDestroy()
    {
        // Removing the handler here means the service no longer calls into this label after it is
        // destroyed.
        _localizationService.OnLanguageChange -= OnLanguageChange;
    }

    void OnLanguageChange()
    {
        Refresh();
    }

    void OnPurchased(string obj)
    {
        Refresh();
    }

    void Refresh()
    {
    }
}
