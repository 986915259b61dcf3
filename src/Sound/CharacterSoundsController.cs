/*
 * Plays a character's sound effects from two sources: animation events on a child
 * CharacterAnimationEvents, and core-context listener entities for tile moves, in-place moves,
 * falling, player death and enemy kills. Init is called by the init systems only when the entity
 * has a sounds set; it hooks the animation callbacks and stores that set in the same call. Until
 * then _soundsSet is null, and the listener methods that check it stay silent. Every clip goes
 * through the shared SfxService, which drops null clips and respects the effects setting.
 */
using UnityEngine;
using Entitas;
using Zalvevex.Player;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Sound
{
    [RequireComponent(typeof(IActor))]
    public class CharacterSoundsController : MonoBehaviour, IPlayerTileCoordsListener, IMoveInPlaceListener, IFallingListener, IPlayerKilledListener, IEnemyKilledListener
    {
        [Inject] SfxService _sfxService;
        [Inject] Contexts _contexts;
        CharacterSoundsSet _soundsSet;
        bool _callbacksInitialized;

        /// <summary>
        /// Creates one listener entity per event type, each pointing back at this controller, so
        /// those events reach the matching interface methods below.
        /// </summary>
        void Start()
        {
            _contexts.core.CreateEntity().AddEnemyKilledListener(this);
            _contexts.core.CreateEntity().AddFallingListener(this);
            _contexts.core.CreateEntity().AddPlayerKilledListener(this);
            _contexts.core.CreateEntity().AddPlayerTileCoordsListener(this);
            _contexts.core.CreateEntity().AddMoveInPlaceListener(this);
        }

        /// <summary>
        /// The skin-change system passes forced as true so the animation events are looked up and
        /// hooked again. Other callers rely on the guard in InitCallbacks.
        /// </summary>
        public void Init(CoreEntity actor, bool forced = false)
        {
            InitCallbacks(forced);
            FindSoundsSet(actor);
        }

        void FindSoundsSet(CoreEntity actor)
        {
            _soundsSet = actor.characterSoundsSet.instance;
        }

        void InitCallbacks(bool forced)
        {
            // Without forced, any call after a successful hook returns here, so a repeated Init
            // does not add every callback a second time.
            if(_callbacksInitialized && !forced)
            {
                return;
            }

            // The true argument includes inactive children. If none is found, the flag stays
            // false, so a later Init tries again.
            CharacterAnimationEvents animationEvents = GetComponentInChildren<CharacterAnimationEvents>(true);

            if (animationEvents == null)
            {
                return;
            }

            animationEvents.OnAttacked.Add(OnAttackedCallback);
            animationEvents.OnDiedFromCrash.Add(OnDiedFromCrashCallback);
            animationEvents.OnDiedFromDrowning.Add(OnDiedFromDrownCallback);
            animationEvents.OnDiedFromEnemy.Add(OnDiedFromEnemyCallback);
            animationEvents.OnDiedFromFalling.Add(OnDiedFromFallCallback);
            animationEvents.OnNearMissed.Add(OnNearMissedCallback);
            animationEvents.OnSpawned.Add(OnSpawnedCallback);

            _callbacksInitialized = true;
        }

        void OnSpawnedCallback()
        {
            _sfxService.PlayClip(_soundsSet.Spawn);
        }

        void OnNearMissedCallback()
        {
            _sfxService.PlayClip(_soundsSet.FailedAttack);
        }

        void OnDiedFromCrashCallback()
        {
            _sfxService.PlayClip(_soundsSet.DeathCrash);
        }

        void OnDiedFromEnemyCallback()
        {
            _sfxService.PlayClip(_soundsSet.DeathEnemy);
        }

        void OnDiedFromFallCallback()
        {
            _sfxService.PlayClip(_soundsSet.DeathFall);
        }

        void OnDiedFromDrownCallback()
        {
            _sfxService.PlayClip(_soundsSet.DeathDrown);
        }

        void OnAttackedCallback()
        {
            _sfxService.PlayClip(_soundsSet.Attack);
        }

        public void OnPlayerTileCoordsChanged(int x, int y)
        {
            // Tile-change sounds play only while the meta state is Gameplay, so coordinate changes
            // outside play stay silent.
            if(_soundsSet != null && _contexts.meta.gameState.current == GameState.Gameplay)
            {
                _sfxService.PlayClip(_soundsSet.Move);
            }
        }

        public void Moved()
        {
            if(_soundsSet != null && _contexts.meta.gameState.current == GameState.Gameplay)
            {
                _sfxService.PlayClip(_soundsSet.MoveInPlace);
            }
        }

        public void OnFalling(CoreEntity entity)
        {
            // Falling uses the inspector-set clip field rather than the sounds set, and only for
            // the player entity.
            if(entity.isPlayer)
            {
                _sfxService.PlayClip(this.clip);
            }
        }

        public AudioClip clip;
        public void OnPlayerKilled(DamageType damageType)
        {
            var name = damageType.name;
            AudioClip clip = null;
            
            // Only the damage types named Enemy and Obstacle map to death sounds, with Obstacle
            // using the crash clips. Any other name, or a missing sounds set, leaves clip null and
            // plays nothing.
            if (_soundsSet != null && name == "Enemy")
            {
                clip = _soundsSet.DeathEnemy;
            }
            else if(_soundsSet != null && name == "Obstacle")
            {
                clip = _soundsSet.DeathCrash;
            }

            if(clip != null)
            {
                _sfxService.PlayClip(clip);
            }
        }

        public void OnEnemyKilled(CoreEntity enemy, DamageType damageType)
        {
            // Every enemy kill plays this character's attack sound, whatever the damage type.
            if(_soundsSet != null)
            {
                _sfxService.PlayClip(_soundsSet.Attack);
            }
        }
    }
}
