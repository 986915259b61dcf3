/*
 * Builds, in its constructor, every ScriptableObject config and prefab that the game's installers
 * bind, and links them by assigning fields. The constructor first makes an inactive root that is
 * kept across scene loads. Build then creates each asset through Asset<T>, parents each prefab
 * under that root through Prefab, and records each installer in order through Add. Build has to
 * run top to bottom because later assets take earlier locals: damage types go into tiles, tiles
 * into tilesets and the biome, and the biome into the board installer. GameScenes later reads the
 * installers list, a few public configs and Prefab to fill the core scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Zalvevex.Actor;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Effect;
using Zalvevex.Effect.Pickup;
using Zalvevex.Quality;
using Zalvevex.Traps;
using Zenject;

namespace Zalvevex.Host
{
    /// <summary>
    /// The game's assets, made in code in their plainest form: the ScriptableObject configs that the
    /// installers bind and the prefabs that the code instantiates, with blank placeholder art. Made
    /// once a process, as Unity keeps its assets loaded across scene loads.
    /// </summary>
    public class GameAssets
    {
        /// <summary>
        /// Every installer passed to Add, in the order Build added them. GameScenes copies this
        /// list as it stands into the core scene's SceneContext.
        /// </summary>
        public readonly List<ScriptableObjectInstaller> installers = new List<ScriptableObjectInstaller>();
        /// <summary>
        /// These configs are kept as fields so the scene code can reach them after Build.
        /// GameScenes reads levelsConfig, removeAds, removeAdsBought, offerBought and modalConfig,
        /// and writes the modal prefab into modalConfig well after Build has finished.
        /// </summary>
        public PlayerConfig playerConfig;
        public LevelsConfig levelsConfig;
        public ReviveConfig reviveConfig;
        public AdConfig adConfig;
        public SkinListConfig skinConfig;
        public InAppConfig inAppConfig;
        public RemoveAdsShopItem removeAds;
        public InAppTrigger removeAdsBought;
        public InAppTrigger offerBought;
        public BoardConfig boardConfig;
        public ModalConfig modalConfig;

        /// <summary>
        /// Parent of every prefab made by Prefab. Because this root is inactive, nothing under it
        /// is active in the hierarchy.
        /// </summary>
        readonly Transform _prefabRoot;

        public GameAssets()
        {
            // Prefabs live under an inactive root outside every scene, so they never run.
            var root = new GameObject("Prefabs");
            // The root is deactivated before any prefab is parented to it. Each prefab keeps its
            // own active flag set, so a copy placed outside this root can be active while the
            // template under it stays inert.
            root.SetActive(false);
            // The root survives scene loads. GameHost keeps one GameAssets in a static field and
            // reuses it, so these prefabs must outlive every scene.
            Object.DontDestroyOnLoad(root);
            _prefabRoot = root.transform;
            // Build needs _prefabRoot already set; if it were unset, Prefab would parent to null
            // and the prefabs would land at a scene's root instead.
            Build();
        }

        /// <summary>
        /// Creates a ScriptableObject of type T in memory and names it. Some names are reused
        /// later: each pickup prefab takes its asset's name, so "Speed" gives "SpeedPickup".
        /// </summary>
        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Returns a new linear curve from (0,0) to (1,1) on every read, so no two WeightConfigs
        /// share one curve object.
        /// </summary>
        static AnimationCurve Flat => new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

        /// <summary>
        /// Spawn weight with the given base weight, that linear curve, a 0.1 curve multiplier and a
        /// minimum level that defaults to 0. For example, Weight(0.7f, 2) gives base 0.7 with
        /// minLevel 2.
        /// </summary>
        static WeightConfig Weight(float baseWeight, int minLevel = 0) =>
            new WeightConfig { lvlToWeightCurve = Flat, baseWeight = baseWeight, curveMultiplier = 0.1f, minLevel = minLevel };

        /// <summary>
        /// Makes a named GameObject under the inactive root and adds the given component types in
        /// order; with no types it holds only its Transform. It is public because GameScenes builds
        /// its UI prefabs here too, passing RectTransform first.
        /// </summary>
        public GameObject Prefab(string name, params System.Type[] components)
        {
            var go = new GameObject(name);
            go.transform.SetParent(_prefabRoot, false);
            foreach (var type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        /// <summary>A prefab with its blank mesh, coloured by the level's materials.</summary>
        GameObject Colored(GameObject prefab)
        {
            // The child named Mesh carries the renderer and the colouring behaviour. The same
            // prefab is returned, so a call can wrap Prefab or TriggerPrefab inline.
            var mesh = new GameObject("Mesh");
            mesh.transform.SetParent(prefab.transform, false);
            mesh.AddComponent<MeshRenderer>();
            mesh.AddComponent<ColoredElementBehaviour>();
            return prefab;
        }

        /// <summary>
        /// A Prefab with a trigger BoxCollider added, then the trigger behaviour type, which comes
        /// after both the collider and the other components.
        /// </summary>
        GameObject TriggerPrefab(string name, System.Type trigger, params System.Type[] components)
        {
            var go = Prefab(name, components);
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent(trigger);
            return go;
        }

        /// <summary>
        /// An empty child at the parent's local origin (worldPositionStays is false), used where a
        /// behaviour needs a transform to point at.
        /// </summary>
        static Transform Child(GameObject parent, string name)
        {
            var child = new GameObject(name).transform;
            child.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// Records an installer and hands it back with its own type, so a caller can set its fields
        /// in the same statement.
        /// </summary>
        T Add<T>(T installer) where T : ScriptableObjectInstaller
        {
            installers.Add(installer);
            return installer;
        }

        void Build()
        {
            // Installers that need no fields set here come first. The list order is the order in
            // which the SceneContext receives them.
            Add(Asset<GameInstaller>("GameInstaller"));
            Add(Asset<StorageScriptableInstaller>("StorageInstaller"));
            // The reference deserializer installer gets its own deserializer asset, made inline.
            Add(Asset<ReferenceDeserializerInstaller>("ReferenceDeserializerInstaller")).referenceDeserializer = Asset<Zalvevex.Common.CSV.ReferenceDeserializer>("ReferenceDeserializer");
            // Four damage types, each given an analytics name just below. Tiles, effects and the
            // combat installer further down reuse them.
            var fall = Asset<DamageType>("Fall");
            var enemyDamage = Asset<DamageType>("Enemy");
            var obstacle = Asset<DamageType>("Obstacle");
            var drown = Asset<DamageType>("Drown");
            fall.tdAnalyticsName = "fall";
            enemyDamage.tdAnalyticsName = "enemy";
            obstacle.tdAnalyticsName = "obstacle";
            drown.tdAnalyticsName = "drown";

            // Three colour schemas, one per board colour. Each keeps a white player, red enemies
            // and a UI colour equal to its board colour, and is named from the colour's string
            // form.
            var schemas = new List<ColorSchema>();
            foreach (var color in new[] { Color.blue, Color.yellow, Color.green })
            {
                var schema = Asset<ColorSchema>("Schema " + color);
                schema.Board = color;
                schema.Player = Color.white;
                schema.Enemy = Color.red;
                schema.UIPrimary = color;
                schemas.Add(schema);
            }
            levelsConfig = Asset<LevelsConfig>("LevelsConfig");
            // Spawn chances for the level: base 0.2 for any spawn and 0.1 for a deadly one, each
            // using the shared linear curve.
            levelsConfig.anySpawnChance = Weight(0.2f);
            levelsConfig.deadlySpawnChance = Weight(0.1f);
            levelsConfig.baseDstToCurve = Flat;
            // A short first level: its ending line starts 10 hops out.
            levelsConfig.baseDistance = 10;
            levelsConfig.colorSchemas = schemas;
            // The ramp base texture and the three render targets are 4 by 1 pixels, paired with a
            // material on the Hidden/Remap shader.
            levelsConfig.rampTextureRemapMaterial = new Material(Shader.Find("Hidden/Remap"));
            levelsConfig.rampBaseTexture = new Texture2D(4, 1);
            levelsConfig.enemyRampRT = new RenderTexture(4, 1, 0);
            levelsConfig.boardRampRT = new RenderTexture(4, 1, 0);
            levelsConfig.playerRampRT = new RenderTexture(4, 1, 0);

            playerConfig = Asset<PlayerConfig>("PlayerConfig");
            // Player motion values. The speed thresholds run from 4 to 9, and a fall uses distance
            // -5 over 0.5 s with an InQuad ease.
            playerConfig.parameters = new PlayerParameters
            {
                speed = 5, movementEase = Ease.Linear, rotationSpeed = 10, speedMultiplierFlatness = 2,
                estimatedSpeedMultiplierXValue = 60, estimatedSpeedMultiplierYValue = 1.5f,
                minSpeedThreshold = 4, maxSpeedThreshold = 9, fallDuration = 0.5f, fallDistance = -5,
                fallEase = Ease.InQuad, scaleEase = Ease.OutQuad,
            };

            boardConfig = Asset<BoardConfig>("BoardConfig");
            // boardSize is 5 and safeZoneSize is 2, with at least 3 safe tiles. After a revive the
            // same two values apply again.
            boardConfig.boardSize = 5;
            boardConfig.safeZoneSize = 2;
            boardConfig.minSafeTileCount = 3;
            boardConfig.tileSize = 1;
            boardConfig.killingDepth = -2;
            boardConfig.tileDestroyDistance = 6;
            boardConfig.safeZoneSizeAfterRevive = 2;
            boardConfig.minSafeTileCountAfterRevive = 3;
            boardConfig.minTileRowIndex = 0;
            boardConfig.endingRowsCount = 3;
            // The ray of light is a bare actor prefab with no mesh child.
            boardConfig.rayOfLight = Prefab("RayOfLight", typeof(ActorBehaviour));

            var tileAnimation = Asset<TileAnimationParams>("TileAnimationParams");
            // Tiles appear from y -3 over 0.3 s and fall to y -6 over 0.5 s, with a fall start
            // delay of at most 0.1 s.
            tileAnimation.appearY = -3;
            tileAnimation.appearDuration = 0.3f;
            tileAnimation.fallY = -6;
            tileAnimation.fallDuration = 0.5f;
            tileAnimation.maxFallStartDelay = 0.1f;

            // Ground is the only tile here marked as spawnable on the safe zone. Its weight is 1,
            // against 0.7 for water and spikes.
            var ground = Asset<BasicTile>("Ground");
            ground.weight = 1;
            ground.canBeSpawnedOnSafeZone = true;
            ground.prefabs = new[] { Colored(Prefab("GroundTile", typeof(ActorBehaviour), typeof(ColoredTileBehaviour))) };
            // Water deals drown damage through the trigger collider on its prefab.
            var water = Asset<DeadlyTile>("Water");
            water.weight = 0.7f;
            water.damageType = drown;
            water.weightConfig = Weight(0.7f);
            water.prefabs = new[] { Colored(TriggerPrefab("WaterTile", typeof(CollisionTriggerBehaviour), typeof(ActorBehaviour))) };
            // Spikes are a cycling trap with 2 off cycles. Their SpikeTrapBehaviour points at an
            // empty Spikes child.
            var spikes = Asset<CycleTrapTile>("Spikes");
            spikes.weight = 0.7f;
            spikes.damageType = obstacle;
            spikes.weightConfig = Weight(0.7f);
            spikes.offCycles = 2;
            var spikeTile = Colored(TriggerPrefab("SpikeTile", typeof(CollisionTriggerBehaviour), typeof(ActorBehaviour)));
            spikeTile.AddComponent<SpikeTrapBehaviour>().spikes = Child(spikeTile, "Spikes");
            spikes.prefabs = new[] { spikeTile };

            // Traps that the level-1 board never draws (minLevel): the boulder trap comes from
            // level 2; the switch and the fire gate it works (same trapId) only in tilesets.
            var boulder = Asset<Projectile>("Boulder");
            // The boulder is grounded with velocity factor 1 and ignores no damage type; that
            // array is set empty rather than left null.
            boulder.velocityFactor = 1;
            boulder.isGrounded = true;
            boulder.ignoredDamageTypes = new DamageType[0];
            // The ball has its own trigger, a RotateBehaviour, and a BoulderBehaviour whose
            // graphics field is an empty child.
            var boulderBall = TriggerPrefab("BoulderBall", typeof(CollisionTriggerBehaviour), typeof(ActorBehaviour), typeof(RotateBehaviour));
            boulderBall.AddComponent<BoulderBehaviour>().graphics = Child(boulderBall, "Graphics");
            boulder.prefabs = new[] { boulderBall };
            var boulderTrap = Asset<ProjectileTrapTile>("BoulderTrap");
            boulderTrap.damageType = obstacle;
            // Base weight 0.7, but minimum level 2.
            boulderTrap.weightConfig = Weight(0.7f, 2);
            boulderTrap.projectiles = new[] { boulder };
            // No trigger of its own: one would kill the boulder that sits on it; the boulder is the danger.
            boulderTrap.prefabs = new[] { Colored(Prefab("BoulderTrapTile", typeof(ActorBehaviour), typeof(EmptyTrapBehaviour))) };
            var floorSwitch = Asset<SwitchTile>("Switch");
            floorSwitch.weightConfig = Weight(0, int.MaxValue);
            var switchTile = Prefab("SwitchTile", typeof(ActorBehaviour));
            // The switch's trigger sits on the Plate child rather than on the tile root, and the
            // SwitchTriggerBehaviour is given that same plate as its trigger transform.
            var plate = Child(switchTile, "Plate");
            plate.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            plate.gameObject.AddComponent<SwitchTriggerBehaviour>().triggerTransform = plate;
            floorSwitch.prefabs = new[] { Colored(switchTile) };
            var fireGate = Asset<TrapTile>("FireGate");
            fireGate.damageType = obstacle;
            // The gate starts deadly, with trapId 0 and the same zero-weight, int.MaxValue-level
            // weight as the switch.
            fireGate.startsDeadly = true;
            fireGate.trapId = 0;
            fireGate.weightConfig = Weight(0, int.MaxValue);
            var gateTile = Prefab("FireGateTile", typeof(ActorBehaviour));
            // The totem turns its trigger's own object on and off.
            var flames = Child(gateTile, "Trigger").gameObject;
            flames.AddComponent<BoxCollider>().isTrigger = true;
            flames.AddComponent<CollisionTriggerBehaviour>();
            var totem = gateTile.AddComponent<RemoteFireTotemBehaviour>();
            // The totem's collider cache is the flames object. It has no particle systems, so an
            // empty array is set rather than null.
            totem.colliderCache = flames;
            totem.particleSystems = new ParticleSystem[0];
            fireGate.prefabs = new[] { Colored(gateTile) };

            var enemy = Asset<BasicEnemy>("Skeleton");
            // One enemy with spawn chance 0.3. It is listed both in the biome and in EnemiesConfig
            // below.
            enemy.spawnChanceConfig = Weight(0.3f);
            enemy.prefab = Colored(TriggerPrefab("Enemy", typeof(EnemyTriggerBehaviour), typeof(ActorBehaviour)));

            var extraLife = Asset<ExtraLifePickup>("ExtraLife");
            var invincibility = Asset<InvincibilityPickup>("Invincibility");
            // For invincibility the duration is the number of kills it lasts.
            invincibility.Duration = 3;
            var immortality = Asset<ImmortalityPickup>("Immortality");
            // Immortality and speed both last 5; speed's modifier value is 2.
            immortality.Duration = 5;
            var speed = Asset<VelocityModifierPickup>("Speed");
            speed.Duration = 5;
            speed.ModifierValue = 2;
            var pickups = new List<Pickup> { extraLife, invincibility, immortality, speed };
            // The loop casts each Pickup to BasicPickup to reach its spawn fields. All four get
            // chance 0.05 and a trigger prefab named after the asset, e.g. ExtraLifePickup.
            foreach (BasicPickup pickup in pickups)
            {
                pickup.spawnChanceConfig = Weight(0.05f);
                pickup.prefab = TriggerPrefab(pickup.name + "Pickup", typeof(PickupTriggerBehaviour), typeof(ActorBehaviour));
            }

            var bonfire = Asset<Tileset>("Bonfire");
            // A 3 by 3 bonfire needs 3 × 3 = 9 tiles, here nine ground tiles. Its base weight is
            // 0, and its lists are set empty rather than left null.
            bonfire.isBonfire = true;
            bonfire.size = new Vector2Int(3, 3);
            bonfire.tiles = new List<Tile> { ground, ground, ground, ground, ground, ground, ground, ground, ground };
            bonfire.spawnChanceConfig = Weight(0);
            bonfire.customEnemies = new List<Enemy>();
            bonfire.pickups = new List<TilesetPickup>();
            bonfire.dontSpawnTiles = new List<Vector2Int>();
            bonfire.tilesetEnemies = new List<TilesetEnemy>();
            // A switch two rows before the fire gate it works; nothing spawns on either.
            var switchGate = Asset<Tileset>("SwitchGate");
            // Size 1 by 3 with three tiles, in the order switch, ground, gate. The dontSpawnTiles
            // cells (0,0) and (0,2) line up with the first and last of them.
            switchGate.size = new Vector2Int(1, 3);
            switchGate.tiles = new List<Tile> { floorSwitch, ground, fireGate };
            switchGate.spawnChanceConfig = Weight(0.05f);
            switchGate.customEnemies = new List<Enemy>();
            switchGate.pickups = new List<TilesetPickup>();
            switchGate.dontSpawnTiles = new List<Vector2Int> { new Vector2Int(0, 0), new Vector2Int(0, 2) };
            switchGate.tilesetEnemies = new List<TilesetEnemy>();

            var biome = Asset<Biome>("Forest");
            biome.biomeName = "Forest";
            // The biome lists all six tiles, switch and gate included, although their weights keep
            // them out of the level draw.
            biome.tiles = new List<Tile> { ground, water, spikes, boulderTrap, floorSwitch, fireGate };
            biome.enemies = new List<Enemy> { enemy };
            biome.tilesets = new List<Tileset> { bonfire, switchGate };
            biome.pickups = pickups;
            // Blank sounds: one ambient clip and one background clip of weight 1, with the next
            // sound due 5 to 10 seconds later.
            biome.Sounds = new BiomeSounds
            {
                ambient = new AudioClip(), backgroundSounds = new[] { new BiomeBackgroundSound { weight = 1, clip = new AudioClip() } },
                minSecondsToNextSound = 5, maxSecondsToNextSound = 10,
            };

            var board = Add(Asset<BoardInstaller>("BoardInstaller"));
            // The board installer gets the one biome, the board and tile animation configs, and a
            // Perlin terrain generator asset with no fields set.
            board.biomes = new List<Biome> { biome };
            board.boardConfig = boardConfig;
            board.tileAnimationParams = tileAnimation;
            board.defaultTerrainGenerator = Asset<PerlinTerrainGenerator>("Perlin");

            var damageTypes = Asset<DamageTypeConfig>("DamageTypeConfig");
            // The fall type serves both as fall damage and as falling-tile damage.
            damageTypes.fallDamage = new[] { fall };
            damageTypes.drownDamage = new[] { drown };
            damageTypes.enemyDamage = new[] { enemyDamage };
            damageTypes.obstacleDamage = new[] { obstacle };
            damageTypes.fallingTileDamage = new[] { fall };
            var enemies = Asset<EnemiesConfig>("EnemiesConfig");
            enemies.enemies = new List<Enemy> { enemy };
            enemies.appearSpeed = 1;
            var combat = Add(Asset<CombatInstaller>("CombatInstaller"));
            // enemyDamage is the combat installer's default damage type and also fills the enemy
            // entry in DamageTypeConfig.
            combat.defaultDamageType = enemyDamage;
            combat.damageTypeConfig = damageTypes;
            combat.enemiesConfig = enemies;

            var effects = Add(Asset<EffectInstaller>("EffectInstaller"));
            effects.effectsConfig = Asset<EffectsConfig>("EffectsConfig");
            effects.effectsConfig.ExtraLifeConfig = Asset<BasicEffectConfig>("ExtraLifeEffect");
            effects.effectsConfig.ImmortalityConfig = Asset<BasicEffectConfig>("ImmortalityEffect");
            effects.effectsConfig.InvincibilityConfig = Asset<BasicEffectConfig>("InvincibilityEffect");
            // ExtraLife and Immortality both protect from all four damage types.
            foreach (var effect in new[] { effects.effectsConfig.ExtraLifeConfig, effects.effectsConfig.ImmortalityConfig })
            {
                effect.ProtectsFrom = new List<DamageType> { enemyDamage, obstacle, drown, fall };
            }
            // Invincibility turns enemies' hits back on them; it does not hold the player up.
            effects.effectsConfig.InvincibilityConfig.ProtectsFrom = new List<DamageType> { enemyDamage };

            var frenzy = Asset<FrenzyConfig>("FrenzyConfig");
            // Frenzy uses timeToLevel 2 and maxLevel 3.
            frenzy.timeToLevel = 2;
            frenzy.maxLevel = 3;
            Add(Asset<FrenzyInstaller>("FrenzyInstaller")).FrenzyConfig = frenzy;
            Add(Asset<PlayerInstaller>("PlayerInstaller")).playerConfig = playerConfig;

            reviveConfig = Asset<ReviveConfig>("ReviveConfig");
            // Revive: price 10 with multiplier 2, at most one revive a round, distance threshold
            // 3, a 5 s modal and 0.5 s of locked input.
            reviveConfig.reviveDisplayDelay = 1;
            reviveConfig.distanceTreshold = 3;
            reviveConfig.modalDisplayDuration = 5;
            reviveConfig.inputLockTime = 0.5f;
            reviveConfig.price = 10;
            reviveConfig.priceMultiplier = 2;
            reviveConfig.maxRevivesInRound = 1;
            Add(Asset<ReviveInstaller>("ReviveInstaller")).reviveConfig = reviveConfig;
            var score = Asset<ScoreConfig>("ScoreConfig");
            // Whole: the kill score casts it to int before it multiplies the level.
            score.scoreForKillLvlMultiplier = 1;
            Add(Asset<RoundInstaller>("RoundInstaller")).scoreConfig = score;

            adConfig = Asset<AdConfig>("AdConfig");
            // Interstitials are at least 3 games apart, with no time gap and no initial wait. None
            // shows on the first game over, one game after a rewarded ad is ad-free, and a startup
            // one needs 2 sessions.
            adConfig.minGamesBetweenIntestitials = 3;
            adConfig.minTimeBetweenInterstitials = 0;
            adConfig.initialTimeBeforeInterstitial = 0;
            adConfig.noAdGamesAfterRewarded = 1;
            adConfig.showFirstGameOverInterstitial = false;
            adConfig.showStartupInterstitial = true;
            adConfig.minSessionsForStartupInterstitial = 2;
            Add(Asset<Zalvevex.Ads.AdsInstaller>("AdsInstaller")).adConfig = adConfig;

            var quality = Asset<QualityConfig>("QualityConfig");
            // Android quality tiers: FASTEST from minMemory 0 and 1 CPU, MEDIUM from minMemory
            // 2048 and 4 CPUs.
            quality.androidLevels = new List<QualitySetting>
            {
                new QualitySetting { level = QualityLevel.FASTEST, minMemory = 0, minCpuCount = 1 },
                new QualitySetting { level = QualityLevel.MEDIUM, minMemory = 2048, minCpuCount = 4 },
            };
            Add(Asset<QualityInstaller>("QualityInstaller")).qualityConfig = quality;

            // Both skins share one prefab, which also serves as their preview. Cube is skins[0]
            // and the default; Knight is skins[1].
            var skinPrefab = Prefab("SkinCube", typeof(ColoredSkinBehaviour));
            var skins = new List<PlayerSkin>();
            foreach (var name in new[] { "Cube", "Knight" })
            {
                var skin = Asset<PlayerSkin>(name);
                skin.prefab = skinPrefab;
                skin.preview = skinPrefab;
                skins.Add(skin);
            }
            // Knight unlocks on a highscore of 10. The same trigger backs an achievement and is
            // registered in the TriggerInstaller below.
            var knightUnlock = Asset<HighscoreTrigger>("Highscore10");
            knightUnlock.thresholdValue = 10;
            skins[1].unlockedOn = knightUnlock;
            skinConfig = Asset<SkinListConfig>("SkinListConfig");
            skinConfig.defaultSkin = skins[0];
            skinConfig.skins = skins;
            Add(Asset<SkinInstaller>("SkinInstaller")).skinConfig = skinConfig;

            var removeAdsCurrency = Asset<InAppCurrency>("RemoveAdsInApp");
            // Remove ads is bought with an in-app currency whose product id is noads, suggested
            // price 3. removeAdsBought lists that currency.
            removeAdsCurrency.definition = new InAppDefinition { name = "Remove ads", productId = "noads", suggestedPrice = 3 };
            removeAds = Asset<RemoveAdsShopItem>("RemoveAds");
            removeAds.price = new Price { currency = removeAdsCurrency };
            removeAds.item = Asset<RemoveAdsItem>("RemoveAdsItem");
            removeAdsBought = Asset<InAppTrigger>("RemoveAdsBought");
            removeAdsBought.currencies = new List<Currency> { removeAdsCurrency };
            var offerCurrency = Asset<InAppCurrency>("StarterPackInApp");
            offerCurrency.definition = new InAppDefinition { name = "Starter pack", productId = "starter_pack", suggestedPrice = 2 };
            // The starter bundle holds the Knight skin item and the very RemoveAdsItem instance
            // that removeAds sells.
            var offerSkin = Asset<SkinItem>("KnightItem");
            offerSkin.skin = skins[1];
            var offerBundle = Asset<BundleItem>("StarterBundle");
            offerBundle.items = new List<Item> { offerSkin, removeAds.item };
            var offer = Asset<SpecialOfferShopItem>("StarterOffer");
            offer.price = new Price { currency = offerCurrency };
            offer.item = offerBundle;
            offer.localizationKey = "InitialOfferName";
            // The offer lasts 60 minutes, needs 3 finished rounds and carries a 0.5 discount.
            offer.durationMinutes = 60;
            offer.roundsFinishedRequired = 3;
            offer.discount = 0.5f;
            offerBought = Asset<InAppTrigger>("StarterOfferBought");
            offerBought.currencies = new List<Currency> { offerCurrency };
            inAppConfig = Asset<InAppConfig>("InAppConfig");
            // Both shop items go into the in-app config, and the initial offer installer gets the
            // offer itself.
            inAppConfig.inAppConfig = new List<ShopItem> { removeAds, offer };
            Add(Asset<InAppInstaller>("InAppInstaller")).config = inAppConfig;
            Add(Asset<Zalvevex.InitialOffer.InitialOfferInstaller>("InitialOfferInstaller")).initialOfferItem = offer;

            var achievements = Asset<AchievementConfig>("AchievementConfig");
            // The achievement's id matches the trigger's asset name, Highscore10, and it uses
            // knightUnlock as its trigger.
            achievements.achievements.Add(new AchievementConfig.Definition { id = "Highscore10", androidId = "ach_highscore_10", trigger = knightUnlock });
            var leaderboards = Asset<LeaderboardConfig>("LeaderboardConfig");
            leaderboards.leaderboards.Add(new LeaderboardConfig.Definition { id = "Best Scores", androidId = "lb_best_scores" });
            leaderboards.leaderboards.Add(new LeaderboardConfig.Definition { id = "Highest Levels", androidId = "lb_highest_levels" });
            var gameCenter = Add(Asset<Zalvevex.GameCenter.GameCenterInstaller>("GameCenterInstaller"));
            gameCenter.achievementConfig = achievements;
            gameCenter.leaderboardConfig = leaderboards;

            // The modal prefab is not set here: GameScenes.BuildModalWindow writes it into this
            // asset when it builds the core scene.
            modalConfig = Asset<ModalConfig>("ModalConfig");
            Add(Asset<ModalInstaller>("ModalInstaller")).modalConfig = modalConfig;

            var triggers = Add(Asset<TriggerInstaller>("TriggerInstaller"));
            // Tutorial: a trigger on entering a round, and the conditions of a first step.
            var tutorialStart = Asset<Zalvevex.Tutorial.GameStateTrigger>("TutorialStart");
            tutorialStart.TriggerOnEnter = GameState.Gameplay;
            var inRound = Asset<Zalvevex.Tutorial.GameStateCondition>("InRound");
            inRound.GameStateRequired = GameState.Gameplay;
            var firstStepDone = Asset<Zalvevex.Tutorial.PreviousStepCondition>("FirstStepDone");
            // This condition requires milestone 0.
            firstStepDone.RequiredMilestoneId = 0;
            // Four triggers are registered; callbacks and sequences are empty arrays, not null.
            triggers.triggers = new Trigger[] { knightUnlock, tutorialStart, removeAdsBought, offerBought };
            triggers.callbacks = new Callback[0];
            triggers.sequences = new CallbackSequence[0];
            Add(Asset<Zalvevex.Conditions.ConditionsInstaller>("ConditionsInstaller")).conditions = new Zalvevex.Conditions.Condition[] { inRound, firstStepDone };
            // Spawn conditions and the prewarm map are empty, and the only currency config is the
            // highscore.
            Add(Asset<SpawnConditionInstaller>("SpawnConditionInstaller")).conditions = new List<SpawnCondition>();
            var prewarmMap = Asset<PrewarmMapConfig>("PrewarmMapConfig");
            prewarmMap.prewarmConfigMap = new List<PrewarmMapEntry>();
            Add(Asset<PrewarmAssetsInstaller>("PrewarmAssetsInstaller")).prewarmMapConfig = prewarmMap;
            Add(Asset<CurrenciesInstaller>("CurrenciesInstaller")).currenciesConfigs = new List<Currency> { Asset<HighscoreCurrencyConfig>("Highscore") };
            // Rate-us: asked at the end of a round of 5 hops or more, again a minute (in seconds) after a Later.
            var rateUsConfig = Asset<Zalvevex.RateUs.RateUsConfig>("RateUsConfig");
            rateUsConfig.delayBeforeNextRateUs = 60;
            rateUsConfig.minDistance = 5;
            rateUsConfig.minMetaLevel = 1;
            Add(Asset<Zalvevex.RateUs.RateUsInstaller>("RateUsInstaller")).rateUsConfig = rateUsConfig;
            Add(Asset<Zalvevex.Migration.MigrationInstaller>("MigrationInstaller"));
            Add(Asset<GameVersionInstaller>("GameVersionInstaller"));
            Add(Asset<Zalvevex.UI.WindowsHistoryInstaller>("WindowsHistoryInstaller"));
            var notificationConfig = Asset<Zalvevex.Notifications.NotificationConfig>("NotificationConfig");
            // Safe hours run from 22 to 8, spanning midnight. There is one ComeBack notification,
            // with id 1.
            notificationConfig.safeHoursStartTime = 22;
            notificationConfig.safeHoursEndTime = 8;
            notificationConfig.notificationConfig.Add(new Zalvevex.Notifications.Notification { name = "ComeBack", title = "Zalvevex", message = "loading_tip18", id = 1 });
            Add(Asset<Zalvevex.Notifications.NotificationInstaller>("NotificationInstaller")).config = notificationConfig;
        }
    }
}
