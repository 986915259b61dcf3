/*
 * Unique meta component holding the player's notification choice; replacing it triggers storage
 * and listener updates.
 */
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Notifications;

namespace Zalvevex
{
    [Meta, Unique]
    public class NotificationStateComponent : Entitas.IComponent
    {
        public bool notificationsEnabled;
    }
}
