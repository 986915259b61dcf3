/*
 * At startup, copies the stored rated flag into the unique meta HasRatedUs component, using false
 * when it is absent.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
	public class InitHasRatedUsSystem : IInitializeSystem
	{
		private Contexts _contexts;
		
		[Inject]
		private readonly IStorageService _storageService;
		
		public InitHasRatedUsSystem(Contexts contexts) 
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			_contexts.meta.ReplaceHasRatedUs(_storageService.GetBool("tbs.meta.ratedUs", false));
		}
	}
}
