using System.Collections.Generic;

/// <summary>
/// Lists the connected devices of one kind, in the order the SDK enumerates them.
/// </summary>
internal static class EnumUtil
{
    private static Tcam.DeviceV2[] enumflag(ulong flag)
    {
        var list = new List<Tcam.DeviceV2>();
        foreach (var dev in Tcam.EnumV2())
        {
            // A camera is whatever is neither a focuser nor a filter wheel.
            ulong kind = dev.model.flag & (Tcam.FLAG_AUTOFOCUSER | Tcam.FLAG_FILTERWHEEL);
            if (kind == flag)
                list.Add(dev);
        }
        return list.ToArray();
    }

    public static Tcam.DeviceV2[] EnumAAF()
    {
        return enumflag(Tcam.FLAG_AUTOFOCUSER);
    }

    public static Tcam.DeviceV2[] EnumCamera()
    {
        return enumflag(0);
    }

    public static Tcam.DeviceV2[] EnumFilterWheel()
    {
        return enumflag(Tcam.FLAG_FILTERWHEEL);
    }
}
