/*
 * Connects the LiveTune library to the game's quality settings. When injected it registers a
 * game-state listener and initializes LiveTune with default settings and a settings callback.
 * Entering Gameplay starts a "GAMEPLAY" snapshot, and entering PreGameplay ends it. The callback
 * either keeps the current quality level and marks its source as the control group, or parses a
 * quality name from JSON and marks the source as LiveTune.
 */
using System;
using Zalvevex;
using Unity.LiveTune;
using UnityEngine;
using Zenject;

[Serializable]
internal class LiveTuneSettings {
    public string qualityName = "Medium";
}

public class LiveTuneService : MonoBehaviour, IGameStateListener {
    private Contexts _contexts;

    [Inject]
    private void Init(Contexts contexts) {
        _contexts = contexts;

        contexts.meta.CreateEntity()
            .AddGameStateListener(this);
        
        LiveTune.Init(Application.version, true, new LiveTuneSettings(), GetSettings);
    }

    public void StateChanged(GameState prev, GameState current) {
        // The IsSnapshotRunning checks keep start and end calls paired, so repeated Gameplay
        // states do not open a second snapshot.
        if (current == GameState.Gameplay && !LiveTune.IsSnapshotRunning()) {
            LiveTune.StartSnapshot("GAMEPLAY");
        }
        else if (current == GameState.PreGameplay && LiveTune.IsSnapshotRunning()) {
            LiveTune.EndSnapshot();
        }
    }

    private void GetSettings(string settingsJson, bool isBaseline, string segmentName) {
        if (isBaseline) {
            // Baseline users keep their current quality level; only the source is set, to the
            // control group.
            _contexts.meta.ReplaceQualityLevel(_contexts.meta.qualityLevel.value);
            _contexts.meta.qualityLevelEntity.ReplaceQualitySource(Zalvevex.Quality.QualitySource.CONTROL_GROUP);
            return;
        }
        
        try {
            var settings = JsonUtility.FromJson<LiveTuneSettings>(settingsJson);
            // Enum.Parse is case-insensitive here, so "medium" matches a member named Medium. If
            // JSON parsing or the name lookup throws, the exception is swallowed and both level
            // and source stay unchanged.
            _contexts.meta.ReplaceQualityLevel((Zalvevex.Quality.QualityLevel)Enum.Parse(typeof(Zalvevex.Quality.QualityLevel), settings.qualityName, true));
            _contexts.meta.qualityLevelEntity.ReplaceQualitySource(Zalvevex.Quality.QualitySource.LIVETUNE);
        }
        catch (Exception) {
        }
    }
}
