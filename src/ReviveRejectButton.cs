/*
 * Clicking the Button replaces the meta ReviveState with Rejected; with no RequireComponent
 * attribute, a Button must already sit on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    public class ReviveRejectButton : MonoBehaviour
    {
        [Inject]
        readonly Contexts _contexts;

        protected void Awake()
        {
            GetComponent<Button>().onClick.AddListener(RejectRevive);
        }

        void RejectRevive()
        {
            _contexts.meta.ReplaceReviveState(Zalvevex.Revive.ReviveState.Rejected);
        }
    }
}
