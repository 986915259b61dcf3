/*
 * Declares the Analytics Entitas context, with an attribute that names it, a context built from
 * the lookup table and the table itself. The Destroy index must match the position of
 * DestroyComponent in both arrays.
 */
using System;
using Entitas;

public sealed class AnalyticsAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public AnalyticsAttribute()
    : base("Analytics") { }
}

public sealed class AnalyticsContext : Entitas.Context<AnalyticsEntity>
{
    /// <summary>
    /// Passes the component count, a starting creation index of 0 and a factory that gives each
    /// entity an UnsafeAERC reference counter.
    /// </summary>
    public AnalyticsContext()
    : base(AnalyticsComponentsLookup.TotalComponents, 0, new ContextInfo("Analytics", AnalyticsComponentsLookup.componentNames, AnalyticsComponentsLookup.componentTypes), (entity) => new Entitas.UnsafeAERC())
    {
    }
}


public static class AnalyticsComponentsLookup
{
    public const int Destroy = 0;
    public const int TotalComponents = 1;

    public static readonly string[] componentNames =
    {
        "Destroy"
    };

    public static readonly Type[] componentTypes =
    {
        typeof(Zalvevex.DestroyComponent)
    };
}
