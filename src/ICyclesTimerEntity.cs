/// <summary>
/// Members of Zalvevex.Timer.CyclesTimerComponent, a component that more than one context holds.
/// Every entity type of those contexts implements this.
/// </summary>
public partial interface ICyclesTimerEntity
{
    Zalvevex.Timer.CyclesTimerComponent cyclesTimer { get; }
    bool hasCyclesTimer { get; }

    void AddCyclesTimer(int newCyclesLeft);
    void ReplaceCyclesTimer(int newCyclesLeft);
    void RemoveCyclesTimer();
}
