/*
 * Groups the score systems in run order; kill score is added before its change notifier runs, so
 * each gain is reported in the same frame it is earned.
 */
using Entitas;
using Zalvevex.Round;

namespace Zalvevex
{
    public class ScoreSystem : InjectableFeature
    {
        public ScoreSystem(Contexts contexts)
        {
            Add(new UpdateBestScoreWinSystem(contexts));
            Add(new UpdateBestScoreLoseSystem(contexts));
            Add(new NotifyBestScoreListenersSystem(contexts));
            Add(new AddScoreForDistanceSystem(contexts));
            Add(new AddScoreForKillSystem(contexts));
            Add(new NotifyScoreListenersSystem(contexts));
            Add(new NotifyKillScoreChangeListenersSystem(contexts));
        }
    }
}
