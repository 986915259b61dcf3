using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// Common root of the shared behaviours; subclasses extend Awake and Start and call the base.
    /// </summary>
    public class Base : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }
    }
}
