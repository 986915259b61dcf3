using System;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
	/// <summary>
	/// Asks for a rating when the game enters GameOver, unless the player has rated, the last ask
	/// is within the delay, or the round's distance or the level is under the config's thresholds.
	/// The coins and exp thresholds are not read: the game keeps neither.
	/// </summary>
	public class ShowRateUsSystem : EnterGameStateSystem
	{
		[Inject]
		private readonly RateUsConfig _config;

		[Inject]
		private readonly IRateUsPopup _rateUsPopup;

		[Inject]
		private readonly IStorageService _storageService;

		public ShowRateUsSystem(Contexts contexts) : base(contexts, GameState.GameOver)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			var meta = _contexts.meta;
			// delayBeforeNextRateUs is in seconds, as AdConfig's gaps between interstitials are;
			// it is counted on the clock from the saved date, so it holds across launches.
			if (meta.hasRatedUs.value
			    || DateTime.Now < meta.lastRateUsShownDate.value.AddSeconds(_config.delayBeforeNextRateUs)
			    || meta.roundEntity.distance.value < _config.minDistance
			    || meta.level.value < _config.minMetaLevel)
			{
				return;
			}

			meta.ReplaceLastRateUsShownDate(DateTime.Now);
			// The pop-up writes the answer to storage; the component follows it, so a rating also
			// holds for the rest of the session.
			_rateUsPopup.Show(() => meta.ReplaceHasRatedUs(_storageService.GetBool("tbs.meta.ratedUs", false)));
		}
	}
}
