/*
 * Bit flags where UpdatedContent (6) holds ModifyExistingContent (2) plus bit 4, which has no name
 * of its own.
 */
using System;

namespace Horizon.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }
}
