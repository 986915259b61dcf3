/*
 * Developer console commands registered on Start through Opencoding's CommandHandlers, where each
 * [CommandHandler] method becomes a command. They act on injected game state: clearing storage and
 * quitting, forcing a level color schema, resetting achievements, and overwriting the current
 * level number.
 */
using Opencoding.CommandHandlerSystem;
using Opencoding.Console;
using Zalvevex.Common;
using Zalvevex.GameCenter;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class ConsoleCommands : MonoBehaviour
    {
        [Inject]
        private readonly Contexts            _contexts;
        [Inject]
        private readonly IStorageService     _storage;
        [Inject]
        private readonly LevelsConfig        _levelsConfig;
        [Inject]
        private readonly GameCenterManager   _gameCenter;

        private void Start()
        {
            CommandHandlers.RegisterCommandHandlers(this); 
        }

        [CommandHandler]
        public void ResetGame()
        {
            _storage.Clear();
            Application.Quit();
        }

        [CommandHandler]
        public void SetColorSchema(int id)
        {
            // A negative id clears the forced schema but, unlike a valid id, neither recomputes
            // the level config nor requests a color change.
            if(id<0)
            {
                _levelsConfig.forcedColorSchema = null;
                return;
            }
            // An id outside colorSchemas throws here, before the level config or any request is
            // touched.
            _levelsConfig.forcedColorSchema = _levelsConfig.colorSchemas[id];
            _contexts.meta.levelEntity.ReplaceCurrentLevelConfig(_levelsConfig.CalculateLevelConfig(_contexts.meta.level.value));
            // The request entity is created only after the level config is replaced, so whatever
            // handles the request sees the new config.
            _contexts.requests.CreateEntity().isChangeColorsRequest = true;
        }

        [CommandHandler]
        public void ResetAchievements()
        {
            _gameCenter.ResetAchievements();
        }

        [CommandHandler]
        public void SetProgress(int level)
        {
            // Assigns the component field directly instead of calling Replace, so no Entitas
            // change event fires for this write.
            _contexts.meta.level.value = level;
        }
    }
}
