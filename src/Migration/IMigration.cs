/*
 * Declares a save migration that reports its version and migrates from a given save version.
 */
using System;

namespace Zalvevex.Migration
{
    public interface IMigration
    {
        int Version();
        void DoMigration(int saveVersion);
    }
}
