/*
 * Binds the scene's UpdateManager instance so Zenject can inject it into listeners.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
	public class UpdateManagerInstaller : MonoInstaller
	{
        public UpdateManager updateManager;

		public override void InstallBindings()
		{
            Container.BindInstance(updateManager);
		}
	}
}
