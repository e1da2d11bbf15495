/*
 * Bit flags where Default (7) is Access, Assign and InstantiatedWithFixedConstructorSignature
 * together (1, 2, 4), leaving out 8.
 */
using System;

namespace Horizon.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
