/*
 * Clicking the attached Button raises the meta context's ReviveForFreeRequest flag, leaving
 * handling of the request to systems that react to it.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class ReviveFreeRequestButton : MonoBehaviour
    {
        [Inject]
        readonly Contexts _contexts;

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(RequestFree);
        }

        void RequestFree()
        {
            _contexts.meta.isReviveForFreeRequest = true;
        }
    }
}
