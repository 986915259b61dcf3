/// <summary>
/// Attribute that tags a component as belonging to the context named "Requests".
/// </summary>
public sealed class RequestsAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public RequestsAttribute() : base("Requests") {}
}
