/*
 * UI-context component keeping a reference to an ISkinPreviewElement instance.
 */
using Entitas;

namespace Zalvevex
{
    [Ui]
    public class SkinPreviewElementComponent : IComponent
    {
        public ISkinPreviewElement instance;
    }
}
