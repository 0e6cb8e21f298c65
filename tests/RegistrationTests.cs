/*
 * Checks that RegisterASCOM enters Camera2 in the ASCOM profile under the Camera device type, with
 * its description as the default value. It also checks that UnregisterASCOM removes it again.
 */
using ASCOM.Alsavel;
using ASCOM.Utilities;
using Xunit;

// The simulated devices keep their state for the whole process, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RegistrationTests
{
    [Fact]
    public void RegisterASCOM_enters_the_driver_under_its_type_and_UnregisterASCOM_takes_it_out()
    {
        using (var profile = new Profile { DeviceType = "Camera" })
        {
            Camera2.RegisterASCOM(typeof(Camera2));
            Assert.True(profile.IsRegistered("ASCOM.Alsavel.Camera2"));
            // The empty value name reads the entry's default value, which holds the driver
            // description.
            Assert.Equal("ASCOM Alsavel Camera 2", profile.GetValue("ASCOM.Alsavel.Camera2", ""));
            Camera2.UnregisterASCOM(typeof(Camera2));
            Assert.False(profile.IsRegistered("ASCOM.Alsavel.Camera2"));
        }
    }
}
