/*
 * Persists the unique HasRatedUs value to storage whenever the component is added or replaced,
 * then raises the meta save-request flag. Only entities[0] is read, since the component is unique
 * and lives on one entity.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
	public class SaveHasRatedUsSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;
		
		[Inject]
		private readonly IStorageService _storageService;
		
		public SaveHasRatedUsSystem(Contexts contexts) : base(contexts.meta) 
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.HasRatedUs);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasHasRatedUs;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			_storageService.SetBool("tbs.meta.ratedUs", entities[0].hasRatedUs.value);
            _contexts.meta.flagSaveRequest = true;
		}
	}
}
