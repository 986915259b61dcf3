/*
 * Returns true on iOS, and also in the Windows or macOS editor, when the width-to-height ratio is
 * below 0.47; for example, 1000x2200 gives 0.4545. The installer binds one shared instance.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.GUI
{
    public class iPhoneXChecker
    {
        public bool Check()
        {
            // Casting to float before dividing avoids integer division, which would give 0 for any
            // portrait screen.
            float a = (float) Screen.width / Screen.height;
            bool platformIos = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
            if (platformIos && a < 0.47f)
            {
                return true;
            }

            return false;
        }
    }

    [CreateAssetMenu(menuName = "Config/iPhoneX Installer")]
    public class iPhoneXCheckerInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<iPhoneXChecker>().AsSingle();
        }
    }
}
