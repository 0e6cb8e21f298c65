/*
 * Exercises FilterWheel1 against its simulated wheel, and the profile-backed setup values of
 * FilterWheel through IInternalFilterWheel. The slot count set before connecting sizes Names and
 * FocusOffsets, and a move reads -1 until the wheel arrives. The second test writes the slot
 * count, direction, names and offsets under a driver id of its own. It reads them back in a fresh
 * instance and then unregisters that id.
 */
using System.Diagnostics;
using System.Threading;
using ASCOM;
using ASCOM.Alsavel;
using ASCOM.Utilities;
using Xunit;

public class FilterWheelTests
{
    [Fact]
    public void Position_reads_minus_one_while_turning_then_the_slot_and_a_slot_past_the_count_is_invalid()
    {
        using (var fw = new FilterWheel1())
        {
            // The count the profile keeps is what the wheel is given on connecting.
            ((IInternalFilterWheel)fw).setSlot(5);
            fw.Connected = true;
            Assert.Equal(5, fw.Names.Length);
            Assert.Equal(5, fw.FocusOffsets.Length);
            fw.Position = 3;
            Assert.Equal(-1, fw.Position);
            // Waits up to three seconds, polling every 50 ms, for the wheel to settle on slot 3.
            for (var watch = Stopwatch.StartNew(); fw.Position != 3 && watch.ElapsedMilliseconds < 3000; )
                Thread.Sleep(50);
            Assert.Equal(3, fw.Position);
            // Slots are numbered from 0, so with five slots the value 5 is one past the last.
            Assert.Throws<InvalidValueException>(() => fw.Position = 5);
        }
    }

    [Fact]
    public void Setup_values_written_through_IInternalFilterWheel_come_back_in_a_new_driver()
    {
        // A driver id of its own, taken out of the profile afterwards.
        const string id = "ASCOM.Alsavel.FilterWheelTest";
        try
        {
            IInternalFilterWheel fw = new FilterWheel(1, id, "test wheel");
            Assert.Equal(new[] { "Filter 1", "Filter 2", "Filter 3", "Filter 4", "Filter 5" }, fw.getName());
            Assert.Equal(new int[5], fw.getOffset());
            fw.setSlot(3);
            fw.setBidir(true);
            fw.setName(new[] { "Red", "Green", "Blue" });
            fw.setOffset(new[] { 10, -20, 0 });

            IInternalFilterWheel again = new FilterWheel(1, id, "test wheel");
            Assert.Equal(3, again.getSlot());
            Assert.True(again.getBidir());
            Assert.Equal(new[] { "Red", "Green", "Blue" }, again.getName());
            Assert.Equal(new[] { 10, -20, 0 }, again.getOffset());
        }
        finally
        {
            using (var profile = new Profile { DeviceType = "FilterWheel" })
                profile.Unregister(id);
        }
    }
}
