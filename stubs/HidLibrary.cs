// Stand-in for the outside HidLibrary: only the four types that IHidDevice names, with no members,
// since nothing in this project calls one.
namespace HidLibrary
{
    internal class HidDeviceCapabilities { }
    internal class HidDeviceAttributes { }
    internal class HidDeviceData { }
    internal class HidReport { }
}
