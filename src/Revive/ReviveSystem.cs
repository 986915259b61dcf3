/*
 * Groups the revive systems into one feature in the order they run: initialization, delayed state
 * changes, flow start, modal display and countdown, free and ad handlers, confirm, reject, input
 * wait and consume, board rebuild and resume, round reset, listener notification and analytics. A
 * change made by a later system reaches earlier reactive systems only on the next run, so this
 * order decides which frame a change is handled in.
 */
namespace Zalvevex.Revive
{
    public class ReviveSystem : InjectableFeature
    {
        public ReviveSystem(Contexts contexts)
            : base("ReviveSystems")
        {
            Add(new InitReviveSystem(contexts));
            Add(new InitHasFreeReviveSystem(contexts));
            Add(new HandleReviveDelaySystem(contexts));
            Add(new StartReviveFlowSystem(contexts));
            Add(new ShowReviveModalSystem(contexts));
            Add(new HandleReviveModalDisplayedSystem(contexts));
            Add(new CountdownReviveModalSystem(contexts));
            Add(new HandleFreeReviveSystem(contexts));
            Add(new HandleReviveForAdSystem(contexts));
            Add(new ConfirmReviveSystem(contexts));
            Add(new RejectReviveSystem(contexts));
            Add(new ReviveWaitForUserInputSystem(contexts));
            Add(new ConsumeReviveSystem(contexts));
            Add(new RebuildBoardSystem(contexts));
            Add(new NotifyRebuildBoardListenersSystem(contexts));
            Add(new ResumeGameSystem(contexts));
            Add(new ResetReviveStateSystem(contexts));
            Add(new NotifyReviveStateListenersSystem(contexts));
            Add(new Analytics.AnalyticsLogFreeReviveSystem(contexts));
            Add(new AnalyticsLogReviveForAdSystem(contexts));
            Add(new AnalyticsLogReviveForGoldSystem(contexts));
            Add(new AnalyticsLogReviveCountSystem(contexts));
        }
    }
}
