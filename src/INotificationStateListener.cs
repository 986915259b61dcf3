/*
 * Declares a listener told the new on or off notification state.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface INotificationStateListener
    {
        void NotificationStateChanged(bool newState);
    }
}
