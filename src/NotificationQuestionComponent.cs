/*
 * Unique UI flag raised by NotificationService.AskForNotifications to pose the notification
 * question.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Ui, Unique]
    public class NotificationQuestionComponent : Entitas.IComponent
    {
    }
}
