/*
 * Keeps two persisted flags: whether the first run is still pending, and whether the first enemy
 * has been killed. It loads both from storage when constructed and writes the enemy flag back as
 * soon as it is set.
 */
using System.Collections.Generic;
using Zalvevex.Board;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex {
    public class FirstRunService {
        private const string FIRST_RUN_CODE     = "FIRST_RUN_FINISHED";
        private const string FIRST_ENEMY_KILLED = "FIRST_ENEMY_KILLED";

        [Inject]
        private readonly GameStateService   _gameStateService;
        [Inject]
        private readonly Contexts           _contexts;
        [Inject]
        private readonly List<Biome>        _biomes;

        private readonly IStorageService    _storage;
       
        public bool IsFirstRun { get; private set ; }
        public bool IsFirsEnemyKilled { get; private set; }

        protected FirstRunService(IStorageService storage, Contexts contexts)
        {
            _storage            = storage;
            // Absent keys give the defaults, so a fresh install reports a first run and no enemy
            // killed.
            IsFirstRun          = storage.GetBool(FIRST_RUN_CODE, true);
            IsFirsEnemyKilled   = storage.GetBool(FIRST_ENEMY_KILLED, false);
        }
        
        public void FirstEnemyKilled() {
            IsFirsEnemyKilled = true;
            _storage.SetBool(FIRST_ENEMY_KILLED, true);
        }
    }
}
