/*
 * Reads and writes the cloud copy as a single Google Play saved game, opening it with automatic
 * conflict resolution before each read or commit. A successful read or commit raises OnCloudLoaded
 * or OnCloudSaved. Any failed step ends the chain silently, and callers can only notice that
 * through IsDownloaded and IsTimeout.
 */
using System;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// The cloud copy as one Google Play saved game; the contents travel as UTF-8 text.
    /// </summary>
    public class GoogleCloudFileProvider : ICloudFileProvider
    {
        private const string SaveName = "tbs.cloudsave";
        /// <summary>
        /// Seconds of real time, so it keeps running while the game's time scale is zero.
        /// </summary>
        private const float Timeout = 30f;

        /// <summary>
        /// -1 means no load has started, so IsTimeout stays false until Load is called.
        /// </summary>
        private float _startTime = -1f;
        private bool _isDownloaded;
        /// <summary>
        /// Starting each event with an empty handler lets it be raised with no subscribers without
        /// a null check.
        /// </summary>
        public event Action OnCloudSaved = () => { };
        public event Action<string> OnCloudLoaded = (a) => { };

        private static ISavedGameClient Client
        {
            get { return PlayGamesPlatform.Instance.SavedGame; }
        }

        /// <summary>
        /// True once a load has waited longer than Timeout without an answer.
        /// </summary>
        public bool IsTimeout()
        {
            // For example, a Load started at 10 s with no answer by 41 s gives true, and a
            // finished download always gives false.
            return !_isDownloaded && _startTime >= 0f && Time.realtimeSinceStartup - _startTime > Timeout;
        }

        public bool IsDownloaded()
        {
            return _isDownloaded;
        }

        public void Save(string contents)
        {
            Open((status, game) =>
            {
                // A failed open drops the save without raising any event.
                if (status != SavedGameRequestStatus.Success)
                {
                    return;
                }
                Client.CommitUpdate(game, new SavedGameMetadataUpdate.Builder().Build(), Encoding.UTF8.GetBytes(contents),
                    (commitStatus, committed) =>
                    {
                        if (commitStatus == SavedGameRequestStatus.Success)
                        {
                            OnCloudSaved();
                        }
                    });
            });
        }

        /// <summary>
        /// A saved game never written gives an empty string.
        /// </summary>
        public void Load()
        {
            _startTime = Time.realtimeSinceStartup;
            Open((status, game) =>
            {
                if (status != SavedGameRequestStatus.Success)
                {
                    return;
                }
                Client.ReadBinaryData(game, (readStatus, data) =>
                {
                    if (readStatus != SavedGameRequestStatus.Success)
                    {
                        return;
                    }
                    _isDownloaded = true;
                    // A null payload becomes an empty string, which CloudSaveService reads as an
                    // empty cloud copy.
                    OnCloudLoaded(data == null ? string.Empty : Encoding.UTF8.GetString(data));
                });
            });
        }

        private static void Open(Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // When copies conflict, the one with the longest playtime wins; the data comes from
            // the cache or the network.
            Client.OpenWithAutomaticConflictResolution(SaveName, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime, callback);
        }
    }
}
