/// <summary>
/// Tags component types for the Meta context by passing the name "Meta" to the Entitas
/// ContextAttribute base.
/// </summary>
public sealed class MetaAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public MetaAttribute() : base("Meta") {
    }
}
