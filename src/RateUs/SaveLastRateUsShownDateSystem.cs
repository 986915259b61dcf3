/*
 * Writes the unique LastRateUsShownDate value to storage whenever the component is added or
 * replaced, under the key InitLastRateUsShownDateSystem reads, then raises the meta save-request
 * flag. Reading only entities[0] relies on the component being unique.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
	public class SaveLastRateUsShownDateSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;
		
		[Inject]
		private readonly IStorageService _storageService;
		
		public SaveLastRateUsShownDateSystem(Contexts contexts) : base(contexts.meta) 
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.LastRateUsShownDate);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasLastRateUsShownDate;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			_storageService.SetDate("tbs.meta.lastRateUsShownDate", entities[0].lastRateUsShownDate.value);
            _contexts.meta.flagSaveRequest = true;
		}
	}
}
