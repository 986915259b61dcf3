/*
 * Holds localization key strings for common UI text, loosely grouped by screen: sync, coins and
 * store, quests, settings, scores, rating, timers and offers. Callers pass the string value, not
 * the field name, as the key. Because these are const fields, the values are compiled into every
 * caller, so changing a value needs callers rebuilt before they use the new key.
 */
namespace Zalvevex
{
	public static class CommonLocalizationKeys
	{
		public const string add = "Add";
		public const string bestScore = "Result_Best_Score";
		public const string cancel = "Cancel";
		/// <summary>
		/// Cloud sync dialog keys; the values mix bare names, a dotted form and CloudSync_
		/// prefixes, so each must be copied exactly as written.
		/// </summary>
		public const string syncDevice = "SyncDevice";
		public const string isSynced = "sync.isSynced";
		public const string cloudSyncBtn = "CloudSync_btn_cloud";
		public const string localSyncBtn = "CloudSync_btn_local";
		public const string cloudSycnWarning = "CloudSync_cloud_warning";
		public const string localSycnWarning = "CloudSync_local_warning";
		public const string syncWarningHeader = "CloudSync_warning_hdr";
		public const string syncHeader = "CloudSync_header";
		public const string syncMessage = "CloudSync_msg";

		/// <summary>
		/// coinReward and coinAward are separate keys with different values, COIN_REW_TEXT and
		/// CoinsAward, so they are not interchangeable.
		/// </summary>
		public const string coinReward = "COIN_REW_TEXT";
		public const string coinAward = "CoinsAward";
		public const string coinAwardDsc = "CoinsAward_description";
		public const string commercialBreak = "commercial_break";
		public const string confirmBuy = "Confirm_Buy";
		public const string credits = "Credits";
		/// <summary>
		/// The field name and key differ here: payCurrency holds coin_revive_button_text.
		/// </summary>
		public const string payCurrency = "coin_revive_button_text";
		public const string getNow = "get_now";
		public const string gameOverCoins = "GAMEOVER_COINS_COLLECTED";
		public const string inappErrorHeader = "Ios_Iap_Err_Header";
		public const string inappErrorMsg = "Ios_Iap_Err_Msg";
		public const string levelUp = "level_up";
		public const string levelUpAward = "LevelUpAward";
		public const string no = "NO";
		public const string ok = "Ok";
		public const string yes = "YES";

		/// <summary>
		/// Quest timing and reset dialog keys, followed by general menu and store labels.
		/// </summary>
		public const string nextQuestIn = "Quest_next_in";
		public const string questResetContent = "Quest_reset_content";
		public const string questResetHeader = "Quest_reset_header";
		public const string settings = "Settings";
		public const string shop = "Shop";
		public const string coinsStoreHeader = "store_coins_header";
		public const string noCoins = "store_no_coins";
		public const string tapToContinue = "tap_to_continue";
		public const string tapToStart = "TapToStart";
		public const string version = "Version";
		public const string pleaseWait = "please_wait";
		public const string privacyPolicy = "Privacy_policy";
		public const string options = "Options";
		public const string achivements = "Achievements";
		public const string confirmExitHeader = "Confirm_Exit_header";
		public const string confirmExitContent = "Confirm_Exit_content";
		public const string or = "Or_Label";

		public const string newQuest = "new_quest";
		public const string confirm = "confirm_header";
		public const string music = "Music";
		public const string playerId = "player_id";
		public const string notifications = "Notifications";
		public const string attentionHdr = "attention_header";
		public const string doubleText = "Double";
		public const string operationCanceled = "operation_canceled";

		/// <summary>
		/// Result screen labels; score maps to score_header and highscore to highscore_label.
		/// </summary>
		public const string level = "level";
		public const string score = "score_header";
		public const string total = "total_label";
		public const string highscore = "highscore_label";
		public const string sfx = "sound_effects";

		public const string rateContent = "Rate_Content";
		public const string rateHdr = "Rate_Header";

		/// <summary>
		/// Reward claim, ad removal, continue and offer text keys.
		/// </summary>
		public const string claim = "TEXT_CLAIM";
		public const string disableAds = "disable_ads_description";
		public const string continueText = "CONTINUE";
		public const string buyOfferContent = "buy_offer_content";

		public const string play = "play";
		public const string nextIn = "next_in";
		/// <summary>
		/// Keys for the hour, minute and second unit labels.
		/// </summary>
		public const string timeH = "H";
		public const string timeMin = "MIN";
		public const string timeSec = "SEC";

		/// <summary>
		/// Revive ad info and maximum level message keys.
		/// </summary>
		public const string reviveAdInfo = "revive_ad_info";
		public const string maxLevel = "max_level";

		public const string xpTooltip = "xp_tooltip_descr";

		/// <summary>
		/// Initial offer header and its button text key.
		/// </summary>
		public const string initialOfferHdr = "INITIAL_OFFER_HEADER";
		public const string getIt = "GET_IT";

		public const string switchToShop = "switch_to_shop";
		public const string sponsor = "sponsor";

		public const string removeAdsContent = "remove_ads_content";

		/// <summary>
		/// The three rate-us popup choices: rate, later and decline.
		/// </summary>
		public const string popupRate = "RATE_US_POPUP_RATE";
		public const string popupLater = "RATE_US_POPUP_LATER";
		public const string popupDecline = "RATE_US_POPUP_DECLINE";

	}
}
