/*
 * Empty common base type for the UI effect components.
 */
using UnityEngine;

namespace Zalvevex.UI
{
    public abstract class UIEffectBehaviour : MonoBehaviour
    {
    }
}
