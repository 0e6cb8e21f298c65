/*
 * Exposes one filter wheel as an ASCOM IFilterWheelV2 driver and, through IInternalFilterWheel,
 * lets the setup dialog read and write its settings. Slot count, names, offsets and direction are
 * kept as strings in the driver's FilterWheel profile under the keys slot, nameN, offsetN and
 * bidir. Each is read or written through get and set, which open the profile for one value.
 * Connecting opens the device and sends it the slot count from getSlot, and setting Position adds
 * a direction flag taken from bidir. The settings methods need no connection, so the dialog can
 * use them at any time.
 */
using System.Windows.Forms;

using ASCOM.DeviceInterface;
using ASCOM.Utilities;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// Filter wheel driver shared by FilterWheel1 and FilterWheel2. Names, slot count, direction
    /// and offsets are the driver's settings, kept in its profile, since the wheel keeps none of
    /// them but the slot count it is given.
    /// </summary>
    public class FilterWheel : IFilterWheelV2, IInternalFilterWheel
    {
        readonly int index_;
        readonly string driverId_;
        readonly string driverDesc_;
        /// <summary>
        /// Open device handle; null while disconnected. wheelid_ below holds the open device's id
        /// for the setup dialog.
        /// </summary>
        Tcam wheel_;
        string wheelid_;

        public FilterWheel(int index, string driverId, string driverDesc)
        {
            index_ = index;
            driverId_ = driverId;
            driverDesc_ = driverDesc;
        }

        private Tcam checkConnected()
        {
            if (wheel_ == null)
                throw new NotConnectedException(driverDesc_ + " is not connected");
            return wheel_;
        }

        /// <summary>
        /// Opens the profile for each value, so a loop over slots opens it once per slot.
        /// </summary>
        private string get(string name)
        {
            using (var profile = new Profile { DeviceType = "FilterWheel" })
                return profile.GetValue(driverId_, name);
        }

        private void set(string name, string value)
        {
            using (var profile = new Profile { DeviceType = "FilterWheel" })
                profile.WriteValue(driverId_, name, value);
        }

        public bool Connected
        {
            get { return wheel_ != null; }
            set
            {
                if (value == (wheel_ != null)) return;
                if (value)
                {
                    // An empty id makes SelectDevice take the one saved for this driver.
                    string id = "";
                    var dev = EnumUtil.EnumFilterWheel();
                    using (var profile = new Profile { DeviceType = "FilterWheel" })
                        DllUtil.SelectDevice(dev, profile, driverId_, index_, false, ref id);
                    wheel_ = DllUtil.Open(id, 0);
                    if (wheel_ == null)
                        throw new NotConnectedException("no filter wheel to open");
                    wheelid_ = id;
                    // Sent on every connect. With nothing saved, getSlot asks the now-open wheel,
                    // so the wheel's own count is sent back.
                    wheel_.put_Option(Tcam.eOPTION.OPTION_FILTERWHEEL_SLOT, getSlot());
                }
                else
                {
                    wheel_.Close();
                    wheel_ = null;
                    wheelid_ = null;
                }
            }
        }

        public string Description { get { return driverDesc_; } }
        public string DriverInfo { get { return driverDesc_ + " " + svnrev.ver; } }
        public string DriverVersion { get { return svnrev.ver; } }
        /// <summary>
        /// Reports version 2, matching IFilterWheelV2.
        /// </summary>
        public short InterfaceVersion { get { return 2; } }
        public string Name { get { return driverDesc_; } }

        public void SetupDialog()
        {
            using (var profile = new Profile { DeviceType = "FilterWheel" })
            using (var dlg = new SetupDialogFilterWheel(profile, driverId_, index_, wheelid_, wheel_ != null, this))
            {
                // Only OK saves the id. Names, slots and offsets are written by the dialog itself
                // when its OK button is clicked.
                if (dlg.ShowDialog() == DialogResult.OK)
                    profile.WriteValue(driverId_, "id", dlg.wheelid);
            }
        }

        public int[] FocusOffsets
        {
            get
            {
                checkConnected();
                // The length follows getSlot, the same as Names.
                return getOffset();
            }
        }

        public string[] Names
        {
            get
            {
                checkConnected();
                return getName();
            }
        }

        public short Position
        {
            get
            {
                int pos;
                // Read from the device and cast to short without a range check.
                checkConnected().get_Option(Tcam.eOPTION.OPTION_FILTERWHEEL_POSITION, out pos);
                return (short)pos;
            }
            set
            {
                checkConnected();
                // Five slots accept 0 to 4; 5 throws before anything is sent.
                int n = getSlot();
                if (value < 0 || value >= n)
                    throw new InvalidValueException("Position", value.ToString(), "0 to " + (n - 1));
                // The slot goes in the low bits, and FILTERWHEEL_BIDIR is ORed in when bidir is
                // saved as true.
                wheel_.put_Option(Tcam.eOPTION.OPTION_FILTERWHEEL_POSITION, (ushort)value | (getBidir() ? Tcam.FILTERWHEEL_BIDIR : 0));
            }
        }

        public string[] getName()
        {
            // One name per slot; names saved beyond the current count are not read.
            var name = new string[getSlot()];
            for (int i = 0; i < name.Length; ++i)
            {
                name[i] = get("name" + i);
                // An empty value, as for a name never saved, becomes Filter 1, Filter 2 and so on.
                if (name[i].Length == 0)
                    name[i] = "Filter " + (i + 1);
            }
            return name;
        }

        public void setName(string[] name)
        {
            // Writes one key per entry; keys beyond the array, from a larger earlier count, stay
            // in the profile.
            for (int i = 0; i < name.Length; ++i)
                set("name" + i, name[i]);
        }

        /// <summary>
        /// With nothing saved, the count the wheel reports; not connected, five, the count of the
        /// common wheels.
        /// </summary>
        public int getSlot()
        {
            int slot;
            // A saved slot count that does not parse as an integer is treated as unsaved.
            if (int.TryParse(get("slot"), out slot))
                return slot;
            // The wheel is asked only while connected; a false result from the call falls through
            // to the default.
            if (wheel_ != null && wheel_.get_Option(Tcam.eOPTION.OPTION_FILTERWHEEL_SLOT, out slot))
                return slot;
            return 5;
        }

        public void setSlot(int slot)
        {
            set("slot", slot.ToString());
            // Also sent at once to an open wheel, so it need not be reconnected.
            if (wheel_ != null)
                wheel_.put_Option(Tcam.eOPTION.OPTION_FILTERWHEEL_SLOT, slot);
        }

        public bool getBidir()
        {
            // Only the exact text bool.TrueString, which setBidir writes for true, counts as true.
            return get("bidir") == bool.TrueString;
        }

        public void setBidir(bool dir)
        {
            set("bidir", dir.ToString());
        }

        public int[] getOffset()
        {
            // Sized by getSlot, the same count as getName, so Names and FocusOffsets line up.
            var offset = new int[getSlot()];
            // An offset that is not saved fails to parse, which leaves it 0.
            for (int i = 0; i < offset.Length; ++i)
                int.TryParse(get("offset" + i), out offset[i]);
            return offset;
        }

        public void setOffset(int[] offset)
        {
            for (int i = 0; i < offset.Length; ++i)
                set("offset" + i, offset[i].ToString());
        }

        public void Dispose()
        {
            // Dispose only disconnects; an already closed driver returns at once.
            Connected = false;
        }
    }
}
