/*
 * Ui component holding an in-app item listener instance for an entity.
 */
using Entitas;

namespace Zalvevex {
    [Ui]
    public class InAppItemListenerComponent : IComponent {
        public IInAppItemListener instance;
    }
}
