using Zalvevex.Common.GUI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI
{
    /// <summary>
    /// Windows are kept as a stack: AddWindow pushes and PopLastWindow removes the newest.
    /// Duplicate entries are allowed.
    /// </summary>
    public class WindowsHistoryService
    {
        private readonly List<Window> _windowsHistory = new List<Window>();
        public void AddWindow(Window window)
        {
            _windowsHistory.Add(window);
        }

        public Window PopLastWindow()
        {
            var   lastWindow = _windowsHistory.Last();
            // RemoveAt drops the newest entry. If the same window is listed more than once, the
            // last copy goes and the earlier ones stay.
            _windowsHistory.RemoveAt(_windowsHistory.Count - 1);
            return lastWindow;
        }
    }
    
    [CreateAssetMenu(menuName = "UI/Windows History Installer")]
    public class WindowsHistoryInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<WindowsHistoryService>().AsSingle();
            Container.Bind<Zalvevex.TopBar.TopBarService>().AsSingle();
        }
    }
}
