/*
 * Sets the meta revive-for-ad request flag on click; HandleReviveForAdSystem acts on it, and
 * CountdownReviveModalSystem pauses the modal timer while it is set.
 */
namespace Zalvevex
{
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    [RequireComponent(typeof(Button))]
    public class ReviveAdRequestButton : MonoBehaviour
    {
        [Inject]
        private readonly Contexts _contexts;

        private void Awake()
        {
            this.GetComponent<Button>().onClick.AddListener(this.RequestAd);
        }

        private void RequestAd()
        {
            this._contexts.meta.isReviveForAdRequest = true;
        }
    }
}
