// Replacement for Zenject's [Inject] attribute, written from how this game marks fields and methods.
using System;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
    public class InjectAttribute : Attribute
    {
        // Only bindings made WithId(Id) satisfy a request that names an Id.
        public object Id { get; set; }
    }
}
