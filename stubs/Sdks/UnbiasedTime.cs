// Stand-in for the UnbiasedTime plugin: the time is the machine's clock.
using System;

public class UnbiasedTime {
    static readonly UnbiasedTime _instance = new UnbiasedTime();
    public static UnbiasedTime Instance { get { return _instance; } }

    public DateTime Now() { return DateTime.Now; }
}
