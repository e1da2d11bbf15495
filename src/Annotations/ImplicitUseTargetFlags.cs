/*
 * Bit flags where Default equals Itself (1) and WithMembers is Itself plus Members (1|2).
 */
using System;

namespace Horizon.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithInheritors = 4,
        WithMembers = 3,
    }
}
