/*
 * Shakes the attached camera whenever an enemy or the player is killed. On Awake it registers
 * itself through two new core entities, one holding an EnemyKilledListener and one a
 * PlayerKilledListener. The kill notify systems iterate those entities.
 */
using DG.Tweening;
using Zalvevex.Player;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    [RequireComponent(typeof(Camera))]
    public class CombatCameraBehaviour : MonoBehaviour, IEnemyKilledListener, IPlayerKilledListener
    {
        private Camera _camera;

        [Inject] private readonly Contexts _contexts;
        
        private void Awake()
        {
            _camera = GetComponent<Camera>();

            _contexts.core.CreateEntity().AddEnemyKilledListener(this);
            _contexts.core.CreateEntity().AddPlayerKilledListener(this);
        }
        public void OnEnemyKilled(CoreEntity enemy, DamageType damageType)
        {
            CameraShake();
        }

        public void OnPlayerKilled(DamageType damageType)
        {
            CameraShake();
        }

        private void CameraShake()
        {
            // DOTween shake lasting 0.25 s, with strength 0.15 and vibrato 25.
            _camera.DOShakePosition(0.25f, 0.15f, 25);
        }
    }
}
