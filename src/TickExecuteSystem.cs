/*
 * Calls Tick on every period-th Execute; with period 3, that is the 3rd, 6th and 9th calls. The
 * period must be at least 1, since % by zero throws.
 */
using Entitas;

namespace Zalvevex
{
    //Executes repeatedly every NN ticks.
    public abstract class TickExecuteSystem : IExecuteSystem
    {
        private readonly int _period;
        private          int _currentTick;

        protected abstract void Tick();

        protected TickExecuteSystem(int period)
        {
            _period = period;
        }

        public void Execute()
        {
            _currentTick++;
            _currentTick %= _period;
            if(_currentTick != 0)
            {
                return;
            }
            Tick();
        }
    }
}
