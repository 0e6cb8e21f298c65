/*
 * Shared UI and camera helpers. Localized text lookups are forwarded to one static i18n instance,
 * and PNG images are loaded from embedded resources for buttons. The rest clamps a conversion-gain
 * setting against capability bits, probes for the taillight option and checks whether the process
 * is SharpCap.
 */
using ASCOM;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using NINT = System.Int32;
using NUINT = System.UInt32;
using SV_POINTER = System.IntPtr;
using size_t = System.UInt32;

internal static class GUtil
{
    public static bool local
    {
        get
        {
            return i18n_.local;
        }
    }

    public static string fromid(string id)
    {
        return i18n_.fromid(id);
    }

    public static Bitmap loadPng(string name)
    {
        var assembly = Assembly.GetExecutingAssembly();
        // The resource name is "ASCOM.Alsavel.Resources.<name>.png". An unknown name gives a null
        // stream, and the Bitmap constructor then throws.
        return new Bitmap(assembly.GetManifestResourceStream(string.Format("ASCOM.{0}.Resources.{1}.png", "Alsavel", name)));
    }

    public static void BtnImage(Button btn, Bitmap rsc)
    {
        btn.BackgroundImage = rsc;
        btn.BackgroundImageLayout = ImageLayout.Stretch;
    }

    public static void CheckCVGain(ulong flag, ref int cvgain)
    {
        // Bits are tested in this order, so this one allows 0 to 2 even when the next bit is also
        // set; 5 becomes 2, and with neither bit set the value is forced to 0.
        if (0 != (flag & 0x800000000UL))
        {
            if (cvgain < 0)
                cvgain = 0;
            else if (cvgain > 2)
                cvgain = 2;
        }
        else if (0 != (flag & 0x4000000UL))
        {
            if (cvgain < 0)
                cvgain = 0;
            else if (cvgain > 1)
                cvgain = 1;
        }
        else
            cvgain = 0;
    }

    public static bool SupportTaillight(Tcam cam)
    {
        var val = 1;
        // Only whether the read succeeds counts; the value read is discarded.
        if (!cam.get_Option(Tcam.eOPTION.OPTION_TAILLIGHT, out val))
            return false;
        return true;
    }

    private static string GetExe()
    {
        return System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
    }

    public static bool IsSharpCap()
    {
        // Case-insensitive comparison against the file name of the process's main module.
        return 0 == string.Compare(GetExe(), "SharpCap.exe", StringComparison.OrdinalIgnoreCase);
    }

    private static i18n i18n_ = new i18n(string.Format("ASCOM.{0}.", "Alsavel"));
}
