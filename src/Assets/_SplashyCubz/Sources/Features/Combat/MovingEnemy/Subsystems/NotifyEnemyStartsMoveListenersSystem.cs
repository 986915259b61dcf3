/*
 * Declares an empty class with no fields, methods or state.
 */
using Entitas;

namespace Assets._SplashyCubz.Sources.Features.Combat.MovingEnemy.Subsystems
{
    class NotifyEnemyStartsMoveListenersSystem
    {
        
    }
}
