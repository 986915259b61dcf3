/*
 * Shows this object only after a won round and hides it after a lost one, registering as a
 * round-result listener when injected.
 */
using TMPro;
using UnityEngine;
using Zalvevex.Round;
using Zenject;

namespace Zalvevex
{
    public class LevelFinishedLabelBehaviour : MonoBehaviour, IRoundResultListener
    {
        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private void  Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddRoundResultListener(this);
        }

        private void Refresh(bool isWin)
        {
            gameObject.SetActive(isWin);
        }

        public void RoundResultAdded(bool isWin)
        {
            Refresh(isWin);
        }
    }
}
