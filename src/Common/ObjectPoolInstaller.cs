/*
 * Binds the pool services for Zenject. ObjectPoolManager is created eagerly at install, and only
 * it receives the scene's pool root transform.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
	public class ObjectPoolInstaller : MonoInstaller
	{
		public Transform objectPoolRoot;

		public override void InstallBindings()
		{
			// Requesting this implementation needs the WorldUI id; an unnamed request resolves to
			// ObjectPoolManager.
			Container.Bind<ObjectPoolService>().WithId( "WorldUI" ).To<WorldUIPoolService>().AsSingle();

			Container.Bind<ObjectPoolService>().To<ObjectPoolManager>().AsSingle().NonLazy();
			Container.BindInstance<Transform>( objectPoolRoot ).WhenInjectedInto<ObjectPoolManager>();
		}
	}
}
