/// <summary>
/// Maps between a binning factor and either a camera resolution index or a software binning factor.
/// Hardware binning exists when some preview resolution divides the full resolution res[0] by the
/// same whole factor on both axes. maxHardwareBin finds the highest such factor reached without a
/// gap. When that factor is 1, the camera is treated as software-binned, so Bin2Res and Res2Bin
/// pass the factor through digitalbinning and leave the resolution at 0.
/// </summary>
internal static class BinUtil
{
    /// <summary>
    /// Divides, then clears the low bit so the result stays even: 1000 with bin 3 gives 333,
    /// returned as 332; a bin of 0 throws.
    /// </summary>
    public static int Binning(int val, int bin)
    {
        val = val / bin;
        // roundbase
        if (0 != (val & 1))
            val--;
        return val;
    }

    /// <summary>
    /// Truncates toward zero to a multiple of 24, so 100 gives 96.
    /// </summary>
    public static int Round24(int val)
    {
        val /= 24;
        val *= 24;
        return val;
    }

    private static bool IsHardwareSupported(Tcam.ModelV2 model, int bin)
    {
        uint max_w = model.res[0].width;
        uint max_h = model.res[0].height;
        for (uint i = 1; i < model.preview; ++i)
        {
            uint cur_width = model.res[i].width;
            uint cur_height = model.res[i].height;
            // Zero sizes are skipped to avoid division by zero; a match needs exact division by
            // bin on both axes.
            if (0 != cur_width && 0 != cur_height
                && 0 == max_w % cur_width
                && 0 == max_h % cur_height
                && (max_w / cur_width) == bin
                && (max_h / cur_height) == bin)
            {
                return true;
            }
        }
        return false;
    }

    public static short maxHardwareBin(Tcam.ModelV2 model)
    {
        short i = 1;
        // Stops at the first unsupported factor, so if only factors 2 and 4 match, it returns 2.
        for (; IsHardwareSupported(model, i + 1); ++i)
        { }
        return i;
    }

    public static short maxbin(Tcam.ModelV2 model)
    {
        // maxHardwareBin = 1, software binning
        short hard = maxHardwareBin(model);
        if (1 == hard)
            return 4;
        return hard;
    }

    public static void Bin2Res(Tcam.ModelV2 model, short bin, out uint res, out int digitalbinning)
    {
        res = 0;
        digitalbinning = 1;
        // software binning
        if (1 == maxHardwareBin(model))
        {
            digitalbinning = bin;
            return;
        }

        // Bin 1, a factor above maxbin, or a factor with no matching entry leaves res at 0, the
        // full resolution.
        if (bin > 1 && bin <= maxbin(model))
        {
            uint max_w = model.res[0].width;
            uint max_h = model.res[0].height;
            for (uint i = 1; i < model.preview; ++i)
            {
                uint cur_width = model.res[i].width;
                uint cur_height = model.res[i].height;
                if (0 != cur_width && 0 != cur_height
                    && 0 == max_w % cur_width
                    && 0 == max_h % cur_height
                    && (max_w / cur_width) == bin
                    && (max_h / cur_height) == bin)
                {
                    res = i;
                    break;
                }
            }
        }
    }

    public static short Res2Bin(Tcam.ModelV2 model, uint res, int digitalbinning)
    {
        // software binning
        if (1 == maxHardwareBin(model))
            return (short)digitalbinning;

        if (res < model.preview)
        {
            uint max_w = model.res[0].width;
            uint max_h = model.res[0].height;
            uint cur_width = model.res[res].width;
            uint cur_height = model.res[res].height;
            if (0 != cur_width && 0 != cur_height
                && 0 == max_w % cur_width
                && 0 == max_h % cur_height)
            {
                // Only the width ratio is returned, so res 0 gives 1; an out-of-range or
                // non-dividing entry falls through to -1.
                return (short)(max_w / cur_width);
            }
        }
        return -1;
    }
}
