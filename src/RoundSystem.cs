/*
 * Groups the round systems into one feature that runs them in the order added. Within a frame the
 * distance update and its listeners come first, then the level and death checks, so
 * FinishRoundSystem handles a result they created in the same frame; scoring and end-of-run
 * analytics run after.
 */
using Entitas;
using Zalvevex.Round;

namespace Zalvevex
{
    public class RoundSystem : InjectableFeature
    {
        public RoundSystem(Contexts contexts)
        {
            Add(new StartRoundSystem(contexts));

            Add(new UpdateDistanceSystem(contexts));
            Add(new UpdateDistanceListenerSystem(contexts));

            Add(new CheckIfLevelFinishedSystem(contexts));
            Add(new CheckIfPlayerKilledSystem(contexts));

            Add(new UpdateTimeSystem(contexts));

            Add(new PauseRoundSystem(contexts));

            Add(new FinishRoundSystem(contexts));

            Add(new InitRoundsFinishedSystem(contexts));
            Add(new IncrementRoundsFinishedSystem(contexts));
            Add(new SaveRoundsFinishedSystem(contexts));

            Add(new ScoreSystem(contexts));

            Add(new AnalyticsLogRoundEndSystem(contexts));
        }
    }
}
