/*
 * Lets a UI button end the revive wait: a click moves the meta revive state from WaitingForInput
 * to Consumed, the same change ReviveWaitForUserInputSystem makes on a mouse press.
 */
namespace Zalvevex
{
    using Zalvevex.Revive;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    public class ConsumeReviveButton : MonoBehaviour
    {
        [Inject]
        private readonly Contexts _contexts;

        private void Awake()
        {
            this.GetComponent<Button>().onClick.AddListener(this.ButtonClicked);
        }

        private void ButtonClicked()
        {
            if (this._contexts.meta.hasReviveState && this._contexts.meta.reviveState.current == ReviveState.WaitingForInput)
            {
                this._contexts.meta.ReplaceReviveState(ReviveState.Consumed);
            }
        }
    }
}
