/*
 * Animates a saw enemy. Awake starts an endless spin on toRotate, and SetEntity yaws the first
 * child to match the entity's current path point. Init registers this object for three core events
 * through its own listener entity, and OnDestroy flags that entity for destruction.
 */
using DG.Tweening;
using Entitas;
using Zalvevex.Combat;
using Zalvevex.Movement;
using Zalvevex.Player;
using UnityEngine;
using Zenject;

namespace Zalvevex.Animations
{
	public class SawAnimationBehaviour :
		AnimationBehaviour<CoreEntity>,
		IPlayerKilledListener,
		IEnemyMovingListener,
		IPathExpositionListener
	{
		private Contexts _contexts;


		private EnemyAnimationState _animationState;

		private Transform _animator;
		private Transform _transform;
		private CoreEntity _listenersEntity;

		private float _appearMultiplier = 1f;
		public float rotateSpeed;
		public Transform toRotate;

		private void Awake()
		{
			_transform = transform;

			// Requires at least one child, because GetChild(0) throws otherwise.
			_animator = _transform.GetChild(0);
			
			// rotateSpeed is the duration of each 180° half-turn, so larger values spin slower,
			// and SetLoops(-1) repeats the turn endlessly.
			var sequence = toRotate.DOLocalRotate(new Vector3(180f, 0f, 0f), rotateSpeed, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1).Play();
		}

		[Inject]
		private void Init(Contexts contexts)
		{
			_contexts = contexts;
			_listenersEntity = _contexts.core.CreateEntity();
			_listenersEntity.AddPlayerKilledListener(this);
			_listenersEntity.AddEnemyMovingListener(this);
			_listenersEntity.AddPathExpositionListener(this);
		}

		private void OnDestroy()
		{
			// The listener entity may already have been destroyed along with its context, so it is
			// flagged only while it is still enabled.
			if (_listenersEntity.isEnabled)
			{
				_listenersEntity.flagDestroy = true;
			}
		}

		public override void SetEntity(CoreEntity entity)
		{
			base.SetEntity(entity);
			SetRotation();
		}

		private void OnEnable()
		{
			_animationState = EnemyAnimationState.Idle;
		}

		public void OnPlayerKilled(DamageType damageType)
		{
		}

		public void OnEnemyMoving(CoreEntity enemy)
		{
		}

		public void OnBeforePathMoving(CoreEntity enemy)
		{
			if (enemy == _myEntity && _animator.gameObject.activeInHierarchy)
			{
				if (enemy.hasPath)
				{
				}
			}
		}

		private void SetRotation()
		{
			// A path point with a nonzero z gives yaw 0, and one with a nonzero x gives yaw 90,
			// with z checked first. A zero point leaves the current rotation unchanged.
			if (_myEntity.path.points[_myEntity.path.state].z > 0)
			{
				_animator.transform.localRotation = Quaternion.Euler(0, 0, 0);
				return;
			}

			if (_myEntity.path.points[_myEntity.path.state].z < 0)
			{
				_animator.transform.localRotation = Quaternion.Euler(0, 0, 0);
				return;
			}

			if (_myEntity.path.points[_myEntity.path.state].x > 0)
			{
				_animator.transform.localRotation = Quaternion.Euler(0, 90, 0);
				return;
			}

			if (_myEntity.path.points[_myEntity.path.state].x < 0)
			{
				_animator.transform.localRotation = Quaternion.Euler(0, 90, 0);
				return;
			}
		}
	}
}
