/*
 * Five language kinds, numbered 0 to 4 in declaration order.
 */
namespace Horizon.Annotations
{
    public enum InjectedLanguage
    {
        CSS = 0,
        HTML = 1,
        JAVASCRIPT = 2,
        JSON = 3,
        XML = 4,
    }
}
