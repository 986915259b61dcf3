/*
 * Meta-context components for lifetime player stats. Each is marked with an Any event, so code
 * generation supplies the listener interfaces that the progression triggers implement.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Event(EventTarget.Any)]
    public class ConsecutiveDaysComponent : IComponent
    {
        public int value;
    }
    
    [Meta, Event(EventTarget.Any)]
    public class NumberOfGamesComponent : IComponent
    {
        public int value;
    }
    
    [Meta, Event(EventTarget.Any)]  
    public class TotalDistancePassedComponent : IComponent
    {
        public int value;
    }
    
    [Meta, Event(EventTarget.Any)]
    public class TotalEnemiesKilledComponent : IComponent
    {
        public int value;
    }
    
    [Meta, Event(EventTarget.Any)]
    public class TotalRevivesUsedComponent : IComponent
    {
        public int value;
    }
}
