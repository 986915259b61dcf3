/// <summary>
/// Members of Zalvevex.Timer.TimerComponent, a component that more than one context holds. Every
/// entity type of those contexts implements this.
/// </summary>
public partial interface ITimerEntity
{
    Zalvevex.Timer.TimerComponent timer { get; }
    bool hasTimer { get; }

    void AddTimer(float newTimeLeft);
    void ReplaceTimer(float newTimeLeft);
    void RemoveTimer();
}
