/*
 * At startup, copies the stored last rate-prompt date into the unique meta LastRateUsShownDate
 * component, using the same key that its save system writes.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
	public class InitLastRateUsShownDateSystem : IInitializeSystem
	{
		private Contexts _contexts;
		
		[Inject]
		private readonly IStorageService _storageService;
		
		public InitLastRateUsShownDateSystem(Contexts contexts) 
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			_contexts.meta.ReplaceLastRateUsShownDate(_storageService.GetDate("tbs.meta.lastRateUsShownDate"));
		}
	}
}
