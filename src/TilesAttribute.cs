/*
 * Declares the Tiles context attribute for Entitas code generation.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class TilesAttribute : ContextAttribute {
    public TilesAttribute() : base("Tiles") {}
}
