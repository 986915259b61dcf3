using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
    /// <summary>
    /// An invisible Graphic: it draws nothing and only catches raycasts for the control it sits on.
    /// </summary>
    public class BlankControl : Graphic
    {
    }
}
