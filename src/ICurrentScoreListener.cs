/*
 * Declares a listener receiving each new current score value.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface ICurrentScoreListener
    {
        void CurrentScoreChanged(int newValue);
    }
}
