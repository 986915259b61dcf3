/*
 * Core component holding a listener that NotifyEnemyMovingListenersSystem calls when an enemy gets
 * a destination.
 */
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class EnemyMovingListenerComponent : Entitas.IComponent
    {
        public IEnemyMovingListener listener;
    }
}
