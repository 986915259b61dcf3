// Stand-in for the Opencoding debug console: records the [CommandHandler] methods registered as console commands and runs the command lines the user types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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

        /// <summary>Runs a typed line: the command of that name, its arguments converted to the method's parameter types. Answers the console's error, or null.</summary>
        public static string HandleCommand(string line) {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            KeyValuePair<object, MethodInfo> command;
            if (words.Length == 0 || !registered.TryGetValue(words[0], out command)) return "Unknown command: " + line;
            var parameters = command.Value.GetParameters();
            if (parameters.Length != words.Length - 1) return words[0] + " takes " + parameters.Length + " argument(s)";
            try {
                command.Value.Invoke(command.Key, parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                return null;
            } catch (Exception e) {
                return words[0] + ": " + (e.InnerException ?? e).Message;
            }
        }
    }
}

namespace Opencoding.Console {
    // The game imports this namespace but uses nothing from it.
    internal static class ConsoleNamespace { }
}
