/*
 * On startup, sets the first-session flag when storage has no "tbs.meta.userId" key and otherwise
 * leaves the flag alone. RunMigrationsSystem reads this flag to skip migrations.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Migration {
public class CheckFirstSessionSystem : IInitializeSystem {

    private readonly Contexts _contexts;

    [Inject] private readonly IStorageService _storageService;
    
    public CheckFirstSessionSystem(Contexts contexts) {
        _contexts = contexts;
    }

    public void Initialize() {
        if (!_storageService.HasKey("tbs.meta.userId")) {
            _contexts.meta.isFirstSession = true;
        }
    }
}
}
