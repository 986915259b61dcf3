/*
 * Activates queued views one at a time in arrival order. A view that is already waiting is not
 * queued twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.UI
{
    public class QueueableViewsController : MonoBehaviour
    {
        private QueueableView activeView;
        private Queue<QueueableView> queue = new Queue<QueueableView>();


        public void AddToQueue(QueueableView view)
        {
            if (queue.Contains(view)) return;

            queue.Enqueue(view);

            CheckQueue();
        }

        public void DeactivateView(QueueableView view)
        {
            // Clears the active slot whichever view is passed in, then activates the next waiting
            // view, if any.
            activeView = null;

            CheckQueue();
        }

        private void CheckQueue()
        {
            if (queue.Count == 0 || activeView != null) { return; }

            activeView = queue.Dequeue();
            activeView.ActivateView();
        }
    }
}
