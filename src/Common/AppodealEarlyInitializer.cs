using System;
using AppodealAds.Unity.Api;
using UnityEngine;

namespace Zalvevex.Common
{   
    public class AppodealEarlyInitializer : MonoBehaviour
    {
        public string android_appId;
        public string ios_appId;

        protected string _appId;
        Action<bool> _callback;
        
        string _currentPlacement = string.Empty;
        bool _rewardedFinished;

        const string userAgeKey = "tbs.appodeal.userAge";
        const string userGenger = "tbs.appodeal.userGender";

        void Awake()
        {
            Initialize();
        }
        
        public void Initialize()
        {
            _appId = android_appId;
                        
            Appodeal.disableNetwork("vungle");
#if UNITY_ANDROID            
            Appodeal.disableWriteExternalStoragePermissionCheck();    
#endif            
            Appodeal.initialize(_appId, Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.REWARDED_VIDEO, false);
            Appodeal.setAutoCache(Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM | Appodeal.REWARDED_VIDEO, true);   
            Appodeal.cache(Appodeal.BANNER_BOTTOM);
        }
    }
}
