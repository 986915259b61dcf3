/*
 * Binds ScrolledListItemFactory as transient, so each injection receives its own factory and pool.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
	public class ScrolledListInstaller : Installer<ScrolledListInstaller>
	{
		public override void InstallBindings()
		{
			Container.Bind<ScrolledListItemFactory>().AsTransient();
		}
	}	
}
