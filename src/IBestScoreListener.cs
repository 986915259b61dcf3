/*
 * Declares a listener receiving the new best score value when it changes.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IBestScoreListener
    {
        void BestScoreChanged(int newValue);
    }
}
