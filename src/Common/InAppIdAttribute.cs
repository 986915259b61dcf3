/*
 * Property attribute that carries a label string for an inspector drawer to use.
 */
namespace Zalvevex.Common
{
    using UnityEngine;

    public class InAppIdAttribute : PropertyAttribute
    {
        public string label;
    }
}
