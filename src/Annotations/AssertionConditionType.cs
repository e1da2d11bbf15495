/*
 * Four condition kinds, numbered 0 to 3, each exclusive rather than combinable.
 */
namespace Horizon.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }
}
