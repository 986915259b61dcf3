/*
 * On initialize, records the current local time as the install date, but only when reading the key
 * as a long returns the -1 fallback. AnalyticsLogSkinTriggeredSystem later reads this date back.
 */
using System;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Session
{
    public class SaveInstallationDateSystem : IInitializeSystem
    {
        [Inject] readonly IStorageService _storageService;
        Contexts _contexts;

        public SaveInstallationDateSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var installDate = _storageService.GetLong("tbs.installDate", -1);
            if (installDate == -1)
            {
                _storageService.SetDate("tbs.installDate", DateTime.Now);
            }
        }
    }
}
