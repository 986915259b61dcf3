// Stand-in for Unity LiveTune: no remote tuning service, so Init does nothing and no settings ever arrive; snapshots are tracked.
using System;

namespace Unity.LiveTune {

    public static class LiveTune {
        /// <summary>The name of the running snapshot (null when none).</summary>
        public static string runningSnapshot;

        public static void Init(string appVersion, bool enable, object settingsTemplate, Action<string, bool, string> onSettings) { }

        public static bool IsSnapshotRunning() { return runningSnapshot != null; }
        public static void StartSnapshot(string name) { runningSnapshot = name; }
        public static void EndSnapshot() { runningSnapshot = null; }
    }
}
