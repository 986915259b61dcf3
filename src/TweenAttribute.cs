/*
 * Declares the Tween context attribute for Entitas code generation.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class TweenAttribute : ContextAttribute {
    public TweenAttribute() : base("Tween") {}
}
