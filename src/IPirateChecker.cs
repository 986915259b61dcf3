/*
 * Exposes whether the check is ready and whether the app is official.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IPirateChecker
    {
        bool IsCheckReady { get; }
        bool IsOfficialApp();
    }
}
