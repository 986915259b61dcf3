/*
 * Adds one to the unique SessionsCount at startup, so it must initialize after that count is
 * loaded, or the missing component makes the read fail.
 */
using Entitas;

namespace Zalvevex.Session
{
    public class IncrementSessionsCountSystem : IInitializeSystem
    {
        private Contexts _contexts;

        public IncrementSessionsCountSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceSessionsCount(_contexts.meta.sessionsCount.value + 1);
        }
    }
}
