/*
 * Declares a listener receiving a new kill score with the current frenzy level.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IKillScoreChangeListener
    {
		void ScoreChanged(int value, int frenzyLevel);
    }
}
