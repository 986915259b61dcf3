/*
 * Binds the storage stack in Zenject: an encrypted file store created eagerly, one application
 * event service created at binding time, a lazy single cloud save service and an eager autosave
 * system.
 */
using UnityEngine;
using Zenject;


namespace Zalvevex.Common
{
	public class StorageInstaller : Installer<StorageInstaller>
	{
		public override void InstallBindings()
		{
			Container
				.Bind<IStorageService>()
                .To<EncryptedFileStorage>()
				.AsSingle()
				.NonLazy();

            Container
                .Bind<IApplicationEventService>()
                .FromInstance(ApplicationEventService.Create())
                .AsSingle();

            Container
                .Bind<CloudSaveService>()
                .AsSingle();

            Container
                .Bind<AutoSaveSystem>()
                .AsSingle()
                .NonLazy();
		}
	}
}
