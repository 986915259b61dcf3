/*
 * ScriptableObject asset that maps shared leaderboard ids to platform ids. The dictionary is
 * filled lazily from the serialized list, and unknown ids log an error and return null.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardConfig : ScriptableObject
{
    public List<Definition> leaderboards = new List<Definition>();
    /// <summary>
    /// This map is not serialized, so it is rebuilt at runtime from leaderboards.
    /// </summary>
    public Dictionary<string, Definition> leaderboardConfigMap = new Dictionary<string, Definition>();

    public void Init()
    {
        foreach (var leaderboard in leaderboards)
        {
            if(!leaderboardConfigMap.ContainsKey(leaderboard.id))
                leaderboardConfigMap.Add(leaderboard.id,leaderboard);
        }
    }

    public string GetPlatformDependentId(string leaderboardId)
    {
        // With an empty leaderboards list the map stays empty, so Init runs again on every call.
        if (leaderboardConfigMap.Count == 0)
            Init();
        
        if (leaderboardConfigMap.TryGetValue(leaderboardId, out var definition))
            return definition.androidId;

        Debug.LogError($"Leaderboard: {leaderboardId} not found in definition!");
        return null;
    }
    
    [System.Serializable]
    public class Definition
    {
        public string id;
        public string iosId;
        public string androidId;
        public string devAndroidId;
    }
}
