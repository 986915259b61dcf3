/*
 * Base for views that are shown one at a time. A subclass queues itself with the controller and
 * receives OnViewActivated when its turn comes. It must call DeactivateView so the next queued
 * view can run.
 */
using UnityEngine;

namespace Zalvevex.UI
{
    public abstract class QueueableView : MonoBehaviour
    {
        public QueueableViewsController queueableViewsController;
        protected bool isViewActive;

        protected virtual void AddToQueue()
        {
            queueableViewsController.AddToQueue(this);
        }

        public void ActivateView()
        {
            isViewActive = true;
            OnViewActivated();
        }

        protected virtual void DeactivateView()
        {
            isViewActive = false;
            queueableViewsController.DeactivateView(this);
        }

        protected abstract void OnViewActivated();
    }
}
