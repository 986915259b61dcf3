/*
 * Clicking the attached Button raises the meta context's ReviveForCurrencyRequest flag, leaving
 * the revive payment to systems that react to it.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class RevivePayRequestButton : MonoBehaviour
    {
        [Inject]
        readonly Contexts _contexts;

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(RequestAd);
        }

        void RequestAd()
        {
            _contexts.meta.isReviveForCurrencyRequest = true;
        }
    }
}
