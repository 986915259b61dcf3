/*
 * Handles the raised notification question by taking the answer as yes. It sets the meta register
 * flag, enables notifications, and records the question as asked so AskForNotifications does not
 * raise it again.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zenject;

namespace Zalvevex.Notifications
{
    public class RegisterForNotificationQuestionSystem : ReactiveSystem<UiEntity>
    {
        private readonly Contexts _contexts;
        [Inject]
        private NotificationService _notificationService;
        [Inject]
        private LocalizationService _localizationService;
        [Inject]
        private ModalService _modalService;

        public RegisterForNotificationQuestionSystem(Contexts contexts) : base(contexts.ui)
        {
            _contexts = contexts;
        }

        protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
        {
            return context.CreateCollector(UiMatcher.NotificationQuestion);
        }

        protected override bool Filter(UiEntity entity)
        {
            return entity.isNotificationQuestion;
        }

        protected override void Execute(List<UiEntity> entities)
        {
            HandleAnswer(true);
        }

        /// <summary>
        /// agreed decides whether the register flag is set and what enabled state is stored;
        /// IsAsked is marked for either answer.
        /// </summary>
        private void HandleAnswer(bool agreed)
        {

            if (agreed)
            {
                _notificationService.RegisterForNotifications();
            }
            
            _contexts.meta.ReplaceNotificationState(agreed);
            _notificationService.IsAsked = true;
        }
    }
}
