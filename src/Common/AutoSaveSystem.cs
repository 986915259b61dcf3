/*
 * Saves storage immediately when the application quits or is paused, by registering its two
 * handlers with the application event service on construction.
 */
namespace Zalvevex.Common
{
    public class AutoSaveSystem
    {
        private IStorageService _storageService;

        public AutoSaveSystem(IApplicationEventService appEventService, IStorageService storageService)
        {
            appEventService.ApplicationQuit.Add(OnApplicationQuit);
            appEventService.ApplicationPause.Add(OnApplicationPause);
            _storageService = storageService;
        }

        protected void OnApplicationQuit()
        {
            _storageService.SaveImmiediate();
        }

        protected void OnApplicationPause(bool isPause)
        {
            // The pause event also fires with false on resume, and no save is made then.
            if (isPause)
                _storageService.SaveImmiediate();
        }
    }
}
