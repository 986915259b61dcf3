/*
 * Drives a UI Image's fill from the BootStrapper on the same GameObject. Each progress value it
 * reports becomes the fill amount, until OnGameRestart unsubscribes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex
{
    public class BootLoadingBehaviour : MonoBehaviour
    {
        public Ease ease;
        public Image fill;

        private BootStrapper _bootstraper;

        void Start()
        {
            // Requires a BootStrapper on this GameObject; subscribing in Start catches its first
            // report, which BootStrapper sends after its own Start.
            _bootstraper = GetComponent<BootStrapper>();
            _bootstraper.OnProgressChanged += HandleProgressChanged;
        }

        public void OnGameRestart()
        {
            _bootstraper.OnProgressChanged -= HandleProgressChanged;
        }

        void HandleProgressChanged(float newProgress)
        {
            fill.fillAmount = newProgress;
        }
    }
}
