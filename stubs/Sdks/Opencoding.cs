// Stand-in for the Opencoding debug console: records the [CommandHandler] methods registered as console commands.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Opencoding.CommandHandlerSystem {

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandHandlerAttribute : Attribute { }

    public static class CommandHandlers {
        /// <summary>Record: command name → (target, method), from the public [CommandHandler] methods of each registered object.</summary>
        public static readonly Dictionary<string, KeyValuePair<object, MethodInfo>> registered = new Dictionary<string, KeyValuePair<object, MethodInfo>>();

        public static void RegisterCommandHandlers(object target) {
            foreach (var method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
                if (method.IsDefined(typeof(CommandHandlerAttribute), true)) registered[method.Name] = new KeyValuePair<object, MethodInfo>(target, method);
            }
        }
    }
}

namespace Opencoding.Console {
    // The game imports this namespace but uses nothing from it.
    internal static class ConsoleNamespace { }
}
