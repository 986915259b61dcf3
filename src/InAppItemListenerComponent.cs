using Entitas;
using Zalvevex.Meta;

namespace Zalvevex {
    [Ui]
    public class InAppItemListenerComponent : IComponent {
        public IInAppItemListener instance;
    }
}
