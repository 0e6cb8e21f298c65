/*
 * Chooses non-overlapped or overlapped I/O when opening a HID device.
 */
namespace HidLibrary
{
    internal enum DeviceMode : int
    {
        NonOverlapped = 0,
        Overlapped = 1
    }
}
