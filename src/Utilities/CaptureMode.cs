/*
 * Chooses between Screen and Window, implicitly numbered 0 and 1.
 */
namespace Horizon.Utilities
{
    public enum CaptureMode
    {
        Screen,
        Window
    }
}
