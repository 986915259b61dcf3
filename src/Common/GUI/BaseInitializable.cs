using UnityEngine;

namespace Zalvevex.Common.GUI
{
    /// <summary>
    /// A GUI element that sets itself up in Init, which it calls itself before first use.
    /// </summary>
    public abstract class BaseInitializable : MonoBehaviour
    {
        public abstract void Init();
    }
}
