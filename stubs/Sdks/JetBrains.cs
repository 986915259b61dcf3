// Stand-in for JetBrains.Annotations: the game imports the namespace but uses no attribute from it.
namespace JetBrains.Annotations {
    internal static class AnnotationsNamespace { }
}
