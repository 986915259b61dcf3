/*
 * Finds component indices by type through contextInfo.componentTypes, which lets generic systems
 * work in any context. A type that is not registered gives -1, and IndicesOfComponentTypes keeps
 * the order of its input.
 */
using System;
using System.Collections.Generic;
using Entitas;

public static class IContextExtensions {

    public static int IndexOfComponentType<TEntity, TComponent>(this IContext<TEntity> context) where TEntity: class, IEntity, new() where TComponent : IComponent {
        return Array.IndexOf(context.contextInfo.componentTypes, typeof(TComponent));
    }

    public static int[] IndicesOfComponentTypes<TEntity>(this IContext<TEntity> context, IEnumerable<Type> types) where TEntity: class, IEntity, new() {
        var indices = new List<int>();
        foreach (var type in types) {
            indices.Add(Array.IndexOf(context.contextInfo.componentTypes, type));
        }
        return indices.ToArray();
    }
}
