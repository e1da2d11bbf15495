using System;

namespace Horizon.Annotations
{
    /// <summary>
    /// Marks a symbol that is used implicitly, e.g. through reflection or a serializer, so it is
    /// not reported as unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
