/*
 * Zenject installer asset that binds its assigned PrewarmMapConfig instance as one shared binding
 * for injection.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common {
	[CreateAssetMenu(menuName = "Config/Prewarm Assets Installer")]
	public class PrewarmAssetsInstaller : ScriptableObjectInstaller {

		public PrewarmMapConfig prewarmMapConfig;
		
		public override void InstallBindings()
		{
			Container.BindInstance(prewarmMapConfig)
				.AsSingle();
		}
	}
}
