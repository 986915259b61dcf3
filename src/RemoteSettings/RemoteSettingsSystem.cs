/*
 * Copies values from Unity Remote Settings onto the injected ad, levels and revive config objects.
 * Initialize subscribes to the Updated event and copies once right away, so startup uses whatever
 * values are already at hand and each later fetch copies again. Every read passes the field's
 * current value as its default, so a missing key leaves the field unchanged, and copying again
 * with no new data changes nothing. A field changes only when its key name matches exactly.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.RemoteSettings
{
	using RemoteSettings = UnityEngine.RemoteSettings;

	public class RemoteSettingsSystem : IInitializeSystem
	{
		[Inject]
		private readonly AdConfig _adConfig;
		
		[Inject]
		private readonly LevelsConfig _levelsConfig;

		[Inject]
		private readonly ReviveConfig _reviveConfig;
		
		public RemoteSettingsSystem(Contexts contexts) { }

		public void Initialize()
		{
			RemoteSettings.Updated += HandleRemoteSettingsUpdated;
			TransportValues();
		}

		private void HandleRemoteSettingsUpdated()
		{
			TransportValues();
		}

		private void TransportValues()
		{
			// Interstitial pacing limits, each read under an interstitials-prefixed key with the
			// current field value as fallback.
			_adConfig.minGamesBetweenIntestitials = 
				RemoteSettings.GetInt($"interstitials.minGamesBetween", _adConfig.minGamesBetweenIntestitials);
			_adConfig.minTimeBetweenInterstitials = 
				RemoteSettings.GetInt($"interstitials.minTimeBetween", _adConfig.minTimeBetweenInterstitials);
			_adConfig.initialTimeBeforeInterstitial = 
				RemoteSettings.GetInt($"interstitials.initialNoAdTime", _adConfig.initialTimeBeforeInterstitial);
			_adConfig.noAdGamesAfterRewarded = 
				RemoteSettings.GetInt($"interstitials.noAdGamesAfterRewarded", _adConfig.noAdGamesAfterRewarded);
			_adConfig.minSessionsForFirstGameOverInterstitial = 
				RemoteSettings.GetInt($"interstitials.minSessionsForFirstGameOverInterstitial",
					_adConfig.minSessionsForFirstGameOverInterstitial);
			// The two show toggles are read as booleans; the session minimums next to them are
			// read as integers.
			_adConfig.showFirstGameOverInterstitial = 
				RemoteSettings.GetBool("interstitials.showFirstGameOverInterstitial", 
				_adConfig.showFirstGameOverInterstitial);
			_adConfig.minSessionsForStartupInterstitial = 
				RemoteSettings.GetInt($"interstitials.minSessionsForStartupInterstitial",
					_adConfig.minSessionsForStartupInterstitial);
			_adConfig.showStartupInterstitial = 
				RemoteSettings.GetBool("interstitials.showStartupInterstitial", 
				_adConfig.showStartupInterstitial);
			
			//LEVELS CONFIG
			_levelsConfig.baseDistance = 
				RemoteSettings.GetInt("levelsConfig.baseDistance", _levelsConfig.baseDistance);	

			// The level distance settings are read as integers, while the tile falling speed
			// settings below are read as floats.
			_levelsConfig.distanceHigherLevelThreshold = 
				RemoteSettings.GetInt("levelsConfig.distanceHigherLevelThreshold", _levelsConfig.distanceHigherLevelThreshold);
			
			_levelsConfig.distanceHigherValue = 
				RemoteSettings.GetInt("levelsConfig.distanceHigherValue", _levelsConfig.distanceHigherValue);
			
			_levelsConfig.baseTileFallingSpeed = 
				RemoteSettings.GetFloat("levelsConfig.baseTileFallingSpeed", _levelsConfig.baseTileFallingSpeed);			
			
			_levelsConfig.minTileFallingSpeed = 
				RemoteSettings.GetFloat("levelsConfig.minTileFallingSpeed", _levelsConfig.minTileFallingSpeed);			
			
			_levelsConfig.tileFallingSpeedPerLvlPow = 
				RemoteSettings.GetFloat("levelsConfig.tileFallingSpeedPerLvlPow", _levelsConfig.tileFallingSpeedPerLvlPow);			
			
			_levelsConfig.tileFallingSpeedPerLvlDifference = 
				RemoteSettings.GetFloat("levelsConfig.tileFallingSpeedPerLvlDifference", _levelsConfig.tileFallingSpeedPerLvlDifference);	

			// The revive threshold's key, reviveConfig.distance, differs from the field name, so
			// the remote entry must use that key exactly.
			_reviveConfig.distanceTreshold = RemoteSettings.GetInt("reviveConfig.distance", _reviveConfig.distanceTreshold);
		}		
	}
}
