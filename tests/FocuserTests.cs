/*
 * Tests the AAF focuser driver and its SetupDialogAAF against a simulated device. The dialog's
 * private controls and event handlers are reached by reflection through control and click. Each
 * step sets a control value and then calls its handler as a button press would. Results are
 * checked by opening the same device id with Tcam.Open and reading direction and position through
 * AAF calls. That open device is then handed to a second dialog.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ASCOM;
using ASCOM.Alsavel;
using ASCOM.Utilities;
using Xunit;

public class FocuserTests
{
    [Fact]
    public void AAF_moves_to_an_absolute_position_and_refuses_use_while_not_connected_or_past_max_step()
    {
        using (var aaf = new AAF1())
        {
            Assert.Throws<NotConnectedException>(() => aaf.Position);
            aaf.Connected = true;
            aaf.Move(1500);
            // Waits at most five seconds, in 50 polls of 100 ms, for the move to finish before
            // Position is read.
            for (int i = 0; i < 50 && aaf.IsMoving; ++i)
                Thread.Sleep(100);
            Assert.Equal(1500, aaf.Position);
            Assert.InRange(aaf.Temperature, -40, 60);
            Assert.Throws<InvalidValueException>(() => aaf.Move(aaf.MaxStep + 1));
            aaf.Connected = false;
            Assert.Throws<NotConnectedException>(() => aaf.Move(0));
        }
    }

    static T control<T>(SetupDialogAAF dlg, string name)
    {
        return (T)typeof(SetupDialogAAF).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
    }

    static void click(SetupDialogAAF dlg, string handler)
    {
        // The handlers take the WinForms (sender, EventArgs) pair, and a null sender is passed
        // because they are invoked directly.
        typeof(SetupDialogAAF).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void SetupDialogAAF_handlers_reach_the_device_and_a_backlash_past_100_shows_again()
    {
        using (var profile = new Profile { DeviceType = "Focuser" })
        {
            // Without an id the dialog takes the driver's own index and opens that device itself.
            profile.WriteValue("ASCOM.Alsavel.AAF2", "id", "");
            string id;
            using (var dlg = new SetupDialogAAF(profile, "ASCOM.Alsavel.AAF2", 1, null, null))
            {
                // The id is kept outside the dialog's using block so Tcam.Open can reach the same
                // device after Close.
                id = dlg.aafid;
                Assert.Equal("sim-aaf-2", id);
                Assert.True(control<Button>(dlg, "buttonGoto").Enabled);
                control<NumericUpDown>(dlg, "numericBacklash").Value = 150;
                click(dlg, "OnSetBacklash");
                control<CheckBox>(dlg, "checkReverse").Checked = true;
                click(dlg, "OnReverse");
                control<NumericUpDown>(dlg, "numericCurrentPosition").Value = 400;
                click(dlg, "OnSet");
                click(dlg, "OnCoarseRight");
                click(dlg, "OnHalt");
                click(dlg, "OnTimer1");
                Assert.Equal(String.Format("{0:F1}", 19.5), control<Label>(dlg, "label3").Text);
                dlg.Close();
            }

            using (var aaf = Tcam.Open(id))
            {
                int val;
                Assert.True(aaf.AAF(Tcam.eAAF.AAF_GETDIRECTION, 0, out val) && val == 1);
                aaf.AAF(Tcam.eAAF.AAF_GETPOSITION, 0, out val);
                // The position was set to 400, then given a coarse step right and a halt, so it
                // may land anywhere from 400 to 500.
                Assert.InRange(val, 400, 500);
                // The dialog handed this open device keeps its backlash above the default range.
                using (var dlg = new SetupDialogAAF(profile, "ASCOM.Alsavel.AAF2", 1, id, aaf))
                {
                    Assert.Equal(150, control<NumericUpDown>(dlg, "numericBacklash").Value);
                    Assert.False(control<ComboBox>(dlg, "comboBox2").Enabled);
                }
            }
        }
    }
}
