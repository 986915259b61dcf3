/*
 * Runs every registered migration with the saved version, and converts dotted version strings into
 * integers that can be compared.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Migration {

public class MigrationService {
    
    private readonly List<IMigration> _scripts;
    
    public MigrationService(List<IMigration> scripts) {
        _scripts = scripts;
    }
    
    public void Run(int saveVersion) {
        // Every migration receives the same saveVersion, in list order.
        foreach (var migration in _scripts) {
            migration.DoMigration(saveVersion);
        }
    }
    
    public int CurrentVersion => ParseVersion(Application.version);

    /// <summary>
    /// The version string must have exactly three numeric parts. For example, "1.2.3" gives 1*10000
    /// + 2*100 + 3 = 10203, while "1.2", an empty string, null, or "1.x.3" all give 0.
    /// </summary>
    public int ParseVersion(string versionString) {
        if (string.IsNullOrEmpty(versionString)) {
            return 0;
        }
        
        var splittedString = versionString.Split('.');
        if (splittedString == null || splittedString.Length != 3) {
            return 0;
        }

        var result = 0;
        var splittedInts = new int[3];
        for (var i = 0; i < 3; i++) {
            if (!int.TryParse(splittedString[i], out splittedInts[i])) {
                return 0;
            }
        }
        
        result = splittedInts[0]*10000 + splittedInts[1]*100 + splittedInts[2];

        return result;
    }
}
}
