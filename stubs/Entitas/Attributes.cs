// Replacement for Entitas's code-generation attributes: plain attributes (the generated code they drove is in src).
using System;

namespace Entitas.CodeGeneration.Attributes {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public readonly string contextName;
        public ContextAttribute(string contextName) { this.contextName = contextName; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class FlagPrefixAttribute : Attribute {
        public readonly string prefix;
        public FlagPrefixAttribute(string prefix) { this.prefix = prefix; }
    }

    public enum EventTarget { Any, Self }
    public enum EventType { Added, Removed }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public readonly EventTarget eventTarget;
        public readonly EventType eventType;
        public readonly int priority;
        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0) {
            this.eventTarget = eventTarget;
            this.eventType = eventType;
            this.priority = priority;
        }
    }

    public enum CleanupMode { RemoveComponent, DestroyEntity }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class CleanupAttribute : Attribute {
        public readonly CleanupMode cleanupMode;
        public CleanupAttribute(CleanupMode cleanupMode) { this.cleanupMode = cleanupMode; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PrimaryEntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class DontGenerateAttribute : Attribute {
        public readonly bool generateIndex;
        public DontGenerateAttribute(bool generateIndex = true) { this.generateIndex = generateIndex; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute { }
}
