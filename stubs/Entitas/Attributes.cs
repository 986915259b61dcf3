// Replacement for Entitas's code-generation attributes: plain attributes (the generated code they drove is in src).
using System;

namespace Entitas.CodeGeneration.Attributes {

    /// <summary>
    /// Unlike the Entitas attributes, which keep their constructor arguments in public readonly
    /// fields, each constructor in this stub discards its arguments, so reflection cannot read them
    /// back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public ContextAttribute(string contextName) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class FlagPrefixAttribute : Attribute {
        public FlagPrefixAttribute(string prefix) { }
    }

    public enum EventTarget { Any }
    public enum EventType { Added, Removed }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added) { }
    }

    public enum CleanupMode { DestroyEntity }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class CleanupAttribute : Attribute {
        public CleanupAttribute(CleanupMode cleanupMode) { }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PrimaryEntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class DontGenerateAttribute : Attribute {
        public DontGenerateAttribute(bool generateIndex) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute { }
}
