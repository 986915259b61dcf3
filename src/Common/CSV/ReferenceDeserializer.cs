using UnityEngine;

namespace Zalvevex.Common.CSV
{
    /// <summary>
    /// The asset that ReferenceDeserializerInstaller binds for the CSV data. Nothing in the game
    /// asks it for a reference, so it holds nothing.
    /// </summary>
    [CreateAssetMenu(menuName = "CSV/Reference Deserializer")]
    public class ReferenceDeserializer : ScriptableObject
    {
    }
}
