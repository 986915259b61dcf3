/*
 * Declares a neutralizer shown with a completion callback and hidden with a separate call.
 */
using System;

namespace Zalvevex.Combat
{
    public interface IDamageNeutralizer
    {
        void Show(Action callback);
        void Hide();
    }
}
