using UnityEngine;

namespace Zalvevex.Common.PropertyDrawers
{
    /// <summary>
    /// Marks a field that the inspector shows only while the named bool field is true.
    /// </summary>
    public class ToggleAttribute : PropertyAttribute
    {
        public readonly string boolFieldName;

        public ToggleAttribute(string boolFieldName)
        {
            this.boolFieldName = boolFieldName;
        }
    }
}
