/*
 * Keeps lifetime player stats across sessions. Each system loads its value from storage in
 * Initialize into a meta entity it keeps. On its trigger event, the system adds to that value,
 * saves it back and replaces the component, which fires the Any events the progression triggers
 * listen to. Initialize must run before any Execute, because Execute reads the cached entity.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Revive;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class StatsSystem : InjectableFeature
    {
        public StatsSystem(Contexts contexts) : base("Stats System")
        {
            Add(new ConsecutiveDaysSystem(contexts));
            Add(new NumberOfGamesSystem(contexts));
            Add(new TotalDistanceSystem(contexts));
            Add(new TotalEnemiesKilledSystem(contexts));
            Add(new TotalRevivesUsedSystem(contexts));
        }
    }

    /// <summary>
    /// Runs once at startup; playing on the next calendar day within 24 hours extends the streak,
    /// playing again the same day keeps it, and anything else resets it to 1.
    /// </summary>
    public class ConsecutiveDaysSystem : IInitializeSystem
    {
        /// <summary>
        /// The constructor does not use its Contexts argument, so these fields are set only by
        /// injection.
        /// </summary>
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly Contexts _contexts;
        
        private MetaEntity _statEntity;

        public ConsecutiveDaysSystem(Contexts contexts)
        {
        }

        /// <summary>
        /// The streak is computed from the stored date before that date is overwritten with now.
        /// Because the date is written on every launch, the 24-hour window is measured from the
        /// previous launch.
        /// </summary>
        public void Initialize()
        {
            var dateOfLastGame = _storageService.GetDate("tbs.dateOfLastGame");
            int consecutiveDaysPlayed = CalculateConsecutiveDays(dateOfLastGame);
            CreateStatEntity(consecutiveDaysPlayed);
            _storageService.SetInt("tbs.consecutiveDaysPlayed", consecutiveDaysPlayed);
            _storageService.SetDate("tbs.dateOfLastGame", DateTime.Now);
        }

        private void CreateStatEntity(int consecutiveDaysPlayed)
        {
            _statEntity = _contexts.meta.CreateEntity();
            _statEntity.AddConsecutiveDays(consecutiveDaysPlayed);
        }

        private int CalculateConsecutiveDays(DateTime lastGameDate)
        {
            int consecutiveDaysPlayed = _storageService.GetInt("tbs.consecutiveDaysPlayed");
            // Compares only the day of month, so the same day number in another month counts as
            // the same day. Together with the 24-hour limit, playing 23:00 then 01:00 extends the
            // streak, while a second launch on the same day keeps it.
            if (IsOtherDay(lastGameDate) && LessThan24hPassed(lastGameDate))
            {
                consecutiveDaysPlayed++;
            }
            else if (!LessThan24hPassed(lastGameDate))
            {
                // Example: last game Monday 10:00 and now Tuesday 11:00 is 25 hours apart, so the
                // streak drops to 1 even though it is the next day.
                consecutiveDaysPlayed = 1;
            }

            return consecutiveDaysPlayed;
        }

        private bool IsOtherDay(DateTime lastGameDate) => DateTime.Now.Day != lastGameDate.Day;

        /// <summary>
        /// Both sides use local time, since the stored date is written with DateTime.Now.
        /// </summary>
        private bool LessThan24hPassed(DateTime lastGameDate) => (DateTime.Now - lastGameDate).TotalHours < 24;
    }

    /// <summary>
    /// Counts finished games and saves the count under its own storage key.
    /// </summary>
    public class NumberOfGamesSystem : ReactiveSystem<MetaEntity>, IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly Contexts _contexts;
        
        private MetaEntity _statEntity;

        public NumberOfGamesSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) =>
            context.CreateCollector(MetaMatcher.GameState);

        /// <summary>
        /// Both GameOver and StageCompleted count as a finished game.
        /// </summary>
        protected override bool Filter(MetaEntity entity) =>
            entity.hasGameState && (entity.gameState.current == GameState.GameOver ||
            entity.gameState.current == GameState.StageCompleted);

        protected override void Execute(List<MetaEntity> entities)
        {
            // Adds one per Execute, not per collected entity, so several game-state changes
            // collected before one run count as a single game.
            int gamesPlayed = _statEntity.numberOfGames.value + 1;
            _storageService.SetInt("tbs.gamesPlayed", gamesPlayed);
            _statEntity.ReplaceNumberOfGames(gamesPlayed);
        }
        
        public void Initialize()
        {
            int gamesPlayed = _storageService.GetInt("tbs.gamesPlayed");
            _statEntity = _contexts.meta.CreateEntity();
            _statEntity.AddNumberOfGames(gamesPlayed);
        }
    }

    public class TotalDistanceSystem : ReactiveSystem<MetaEntity>, IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly Contexts _contexts;
        
        private MetaEntity _statEntity;

        public TotalDistanceSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) =>
            context.CreateCollector(MetaMatcher.GameState);

        protected override bool Filter(MetaEntity entity) =>
            entity.hasGameState && (entity.gameState.current == GameState.GameOver ||
            entity.gameState.current == GameState.StageCompleted);

        protected override void Execute(List<MetaEntity> entities)
        {
            // Adds the current round's distance, truncated to int, to the lifetime total. A total
            // of 1200 and a round distance of 87.9 give 1287.
            int totalDistance = _statEntity.totalDistancePassed.value + (int) _contexts.meta.roundEntity.distance.value;
            _storageService.SetInt("tbs.meta.totalDistance", totalDistance);
            _statEntity.ReplaceTotalDistancePassed(totalDistance);
        }
        
        public void Initialize()
        {
            int totalDistance = _storageService.GetInt("tbs.meta.totalDistance");
            _statEntity = _contexts.meta.CreateEntity();
            _statEntity.AddTotalDistancePassed(totalDistance);
        }
    }

    public class TotalEnemiesKilledSystem : ReactiveSystem<CoreEntity>, IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly Contexts _contexts;
        
        private MetaEntity _statEntity;

        public TotalEnemiesKilledSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        /// <summary>
        /// Collects core entities when they hold both the Enemy flag and a Killed component.
        /// </summary>
        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) => context.CreateCollector(
            CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.Killed));

        protected override bool Filter(CoreEntity entity) => entity.isEnemy && entity.hasKilled;

        protected override void Execute(List<CoreEntity> entities)
        {
            // Adds the number of entities collected since the last run, so three kills handled in
            // one execution add 3.
            int totalEnemiesKilled = _statEntity.totalEnemiesKilled.value + entities.Count;
            _storageService.SetInt("tbs.totalEnemiesKilled", totalEnemiesKilled);
            _statEntity.ReplaceTotalEnemiesKilled(totalEnemiesKilled);
        }
        
        public void Initialize()
        {
            int totalEnemiesKilled = _storageService.GetInt("tbs.totalEnemiesKilled");
            _statEntity = _contexts.meta.CreateEntity();
            _statEntity.AddTotalEnemiesKilled(totalEnemiesKilled);
        }
    }

    public class TotalRevivesUsedSystem : ReactiveSystem<MetaEntity>, IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;
        [Inject] private readonly Contexts _contexts;
        
        private MetaEntity _statEntity;

        public TotalRevivesUsedSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) =>
            context.CreateCollector(MetaMatcher.ReviveState);

        /// <summary>
        /// Counts one revive each time the revive state becomes Confirmed.
        /// </summary>
        protected override bool Filter(MetaEntity entity) =>
            entity.hasReviveState && entity.reviveState.current == ReviveState.Confirmed;

        protected override void Execute(List<MetaEntity> entities)
        {
            int totalRevivesUsed = _statEntity.totalRevivesUsed.value + 1;
            _storageService.SetInt("tbs.meta.totalRevivesUsed", totalRevivesUsed);
            _statEntity.ReplaceTotalRevivesUsed(totalRevivesUsed);
        }
        
        public void Initialize()
        {
            int totalRevivesUsed = _storageService.GetInt("tbs.meta.totalRevivesUsed");
            _statEntity = _contexts.meta.CreateEntity();
            _statEntity.AddTotalRevivesUsed(totalRevivesUsed);
        }
    }
}
