using System;
using ASCOM.Utilities;

internal static class DllUtil
{
    /// <summary>
    /// Enters the driver in the Chooser's profile under its device type, or takes it out.
    /// </summary>
    public static void RegUnregASCOM(bool bRegister, string deviceType, string driverId, string driverDesc, Type t)
    {
        using (var P = new Profile())
        {
            P.DeviceType = deviceType;
            if (bRegister)
                P.Register(driverId, driverDesc);
            else
                P.Unregister(driverId);
        }
    }

    /// <summary>
    /// The index in dev of the device with this id or, when id is empty, of the one saved for the
    /// driver; when neither is listed, the driver's own index where the list is that long, else 0.
    /// While connected, id names the open device and is left as it is.
    /// </summary>
    public static int SelectDevice(Tcam.DeviceV2[] dev, Profile profile, string driverId, int index, bool connected, ref string id)
    {
        string want = String.IsNullOrEmpty(id) ? profile.GetValue(driverId, "id") : id;
        int sel = Array.FindIndex(dev, d => d.id == want);
        if (sel < 0)
            sel = (index < dev.Length) ? index : 0;
        if (!connected && dev.Length > 0)
            id = dev[sel].id;
        return sel;
    }

    /// <summary>
    /// The open device, or null when it can't be opened.
    /// </summary>
    public static Tcam Open(string id, int n)
    {
        return Tcam.Open(id);
    }
}
