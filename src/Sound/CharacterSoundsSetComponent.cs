/*
 * Core-context component holding the CharacterSoundsSet that an entity's sound controller plays
 * from.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Sound
{
    [Core]
    public class CharacterSoundsSetComponent : IComponent
    {
        public CharacterSoundsSet instance;
    }
}
