/*
 * ScriptableObject asset that maps shared achievement ids to platform ids. The serialized list is
 * the source, and the dictionary is filled from it the first time GetPlatformDependentId runs.
 * Unknown ids log an error and return null.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;

public class AchievementConfig : ScriptableObject
{
    public List<Definition> achievements = new List<Definition>();
    /// <summary>
    /// Unity does not serialize Dictionary fields, so this map starts empty at runtime and is
    /// rebuilt from achievements.
    /// </summary>
    public Dictionary<string, Definition> achievementConfigMap = new Dictionary<string, Definition>();

    public void Init()
    {
        foreach (var achievement in achievements)
        {
            // When two definitions share an id, the first one in the list wins and later ones are
            // ignored.
            if(!achievementConfigMap.ContainsKey(achievement.id))
                achievementConfigMap.Add(achievement.id,achievement);
        }
    }

    public string GetPlatformDependentId(string achievementId)
    {
        if (achievementConfigMap.Count == 0)
            Init();
        
        if (achievementConfigMap.TryGetValue(achievementId, out var definition))
            return definition.androidId;

        Debug.LogError($"Achievement: {achievementId} not found in definition!");
        return null;
    }

    [System.Serializable]
    public class Definition
    {
        public string id;

        [Tooltip("Remember about namespaces!")]
        public string iosId;
        public string androidId;
        public Trigger trigger;
    }
}
