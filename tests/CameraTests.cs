/*
 * Runs the Camera driver against its simulated device and checks the BinUtil binning helpers. Each
 * exposure goes through expose, which starts a light frame, polls ImageReady and casts ImageArray
 * to int[,]. sum then totals the pixels so that two exposures can be compared. model builds a
 * Tcam.ModelV2 from width/height pairs, so the binning tests need no device.
 */
using System.Threading;
using ASCOM.Alsavel;
using Xunit;

public class CameraTests
{
    static int[,] expose(Camera cam, double duration)
    {
        cam.StartExposure(duration, true);
        // This polls at most 100 times at 20 ms, about two seconds, then reads ImageArray whether
        // or not ImageReady was set.
        for (int i = 0; i < 100 && !cam.ImageReady; ++i)
            Thread.Sleep(20);
        return (int[,])cam.ImageArray;
    }

    static long sum(int[,] image)
    {
        long total = 0;
        foreach (int v in image)
            total += v;
        return total;
    }

    [Fact]
    public void An_exposure_gives_the_subframe_and_a_longer_one_larger_values()
    {
        using (var cam = new Camera1())
        {
            cam.Connected = true;
            cam.StartX = 10;
            cam.StartY = 20;
            cam.NumX = 64;
            cam.NumY = 48;
            var shorter = expose(cam, 0.05);
            var longer = expose(cam, 0.1);
            // GetLength(0) is checked against NumX and GetLength(1) against NumY, so the array is
            // indexed [x, y] and covers only the subframe.
            Assert.Equal(new[] { 64, 48 }, new[] { longer.GetLength(0), longer.GetLength(1) });
            Assert.True(sum(shorter) > 0);
            Assert.True(sum(longer) > sum(shorter));
        }
    }

    static Tcam.ModelV2 model(params uint[] size)
    {
        var res = new Tcam.Resolution[size.Length / 2];
        for (int i = 0; i < res.Length; ++i)
            res[i] = new Tcam.Resolution { width = size[2 * i], height = size[2 * i + 1] };
        return new Tcam.ModelV2 { preview = (uint)res.Length, res = res };
    }

    // Full size and its exact half: 2x2 binning in hardware; full size only: binning in software.
    static readonly Tcam.ModelV2 hardware = model(1600, 1200, 800, 600), software = model(1920, 1080);

    [Fact]
    public void maxbin_is_the_largest_hardware_bin_else_4_in_software()
    {
        Assert.Equal(2, BinUtil.maxbin(hardware));
        Assert.Equal(4, BinUtil.maxbin(software));
    }

    [Theory]
    [InlineData(true, 1, 0u, 1)]
    [InlineData(true, 2, 1u, 1)]
    [InlineData(false, 3, 0u, 3)]
    public void Bin2Res_picks_a_resolution_in_hardware_else_a_software_bin_and_Res2Bin_reads_the_bin_back(bool hard, short bin, uint wantres, int wantdigital)
    {
        var m = hard ? hardware : software;
        uint res;
        int digital;
        BinUtil.Bin2Res(m, bin, out res, out digital);
        Assert.Equal(wantres, res);
        Assert.Equal(wantdigital, digital);
        // Res2Bin must invert Bin2Res. Hardware bin 2 maps to resolution index 1 (800x600) with
        // digital 1. Software bin 3 keeps resolution 0 with digital 3.
        Assert.Equal(bin, BinUtil.Res2Bin(m, res, digital));
    }

    [Fact]
    public void Binning_divides_and_rounds_down_to_even()
    {
        // 1080/4 is 270, which is already even. 4144/3 is 1381.33, which truncates to 1381 and is
        // then rounded down to the even 1380.
        Assert.Equal(270, BinUtil.Binning(1080, 4));
        Assert.Equal(1380, BinUtil.Binning(4144, 3));
    }
}
