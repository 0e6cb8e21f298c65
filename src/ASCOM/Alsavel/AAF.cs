/*
 * Exposes one focuser as an ASCOM IFocuserV3 driver. Setting Connected to true picks a device id
 * from the enumerated focusers and the driver's Focuser profile, then opens it. The handle in aaf_
 * is the only connection state, and Connected simply reports whether it is set. Readings go
 * through get, which requires a connection and reads one integer for an action code. Move checks
 * its target against MaxStep before sending it. SetupDialog saves the chosen id in the profile
 * under "id" for the next connect, and Dispose disconnects.
 */
using System;
using System.Windows.Forms;

using ASCOM.DeviceInterface;
using ASCOM.Utilities;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// Focuser driver shared by AAF1 to AAF3; the index picks the device when the profile names
    /// none for the driver.
    /// </summary>
    public class AAF : IFocuserV3
    {
        readonly int index_;
        readonly string driverId_;
        readonly string driverDesc_;
        /// <summary>
        /// Open device handle; null means disconnected, and every device member checks it through
        /// checkConnected.
        /// </summary>
        Tcam aaf_;
        /// <summary>
        /// Id of the open device, handed to the setup dialog; null while disconnected.
        /// </summary>
        string aafid_;

        public AAF(int index, string driverId, string driverDesc)
        {
            index_ = index;
            driverId_ = driverId;
            driverDesc_ = driverDesc;
        }

        /// <summary>
        /// Guard before each device call; it returns the handle so the call can chain on it.
        /// </summary>
        private Tcam checkConnected()
        {
            if (aaf_ == null)
                throw new NotConnectedException(driverDesc_ + " is not connected");
            return aaf_;
        }

        /// <summary>
        /// Reads one integer for the given action, passing 0 as the input value; throws
        /// NotConnectedException when no device is open.
        /// </summary>
        private int get(Tcam.eAAF action)
        {
            int val;
            checkConnected().AAF(action, 0, out val);
            return val;
        }

        public bool Connected
        {
            get { return aaf_ != null; }
            set
            {
                // Setting the state it already has does nothing, so connecting twice opens no
                // second handle and disconnecting twice never calls Close on null.
                if (value == (aaf_ != null)) return;
                if (value)
                {
                    // An empty id makes SelectDevice take the one saved for this driver.
                    string id = "";
                    var dev = EnumUtil.EnumAAF();
                    using (var profile = new Profile { DeviceType = "Focuser" })
                        DllUtil.SelectDevice(dev, profile, driverId_, index_, false, ref id);
                    // The result is stored before the null check, so a failed open leaves aaf_
                    // null and Connected false.
                    aaf_ = DllUtil.Open(id, 0);
                    if (aaf_ == null)
                        throw new NotConnectedException("no focuser to open");
                    aafid_ = id;
                }
                else
                {
                    aaf_.Close();
                    aaf_ = null;
                    aafid_ = null;
                }
            }
        }

        public string Description { get { return driverDesc_; } }
        public string DriverInfo { get { return driverDesc_ + " " + svnrev.ver; } }
        public string DriverVersion { get { return svnrev.ver; } }
        public short InterfaceVersion { get { return 3; } }
        public string Name { get { return driverDesc_; } }

        public void SetupDialog()
        {
            using (var profile = new Profile { DeviceType = "Focuser" })
            using (var dlg = new SetupDialogAAF(profile, driverId_, index_, aafid_, aaf_))
            {
                // Only OK writes the chosen id; Cancel leaves the profile as it was. An open
                // device is not reopened here, so the id takes effect on the next connect.
                if (dlg.ShowDialog() == DialogResult.OK)
                    profile.WriteValue(driverId_, "id", dlg.aafid);
            }
        }

        public bool Absolute { get { return true; } }
        public bool IsMoving { get { return get(Tcam.eAAF.AAF_ISMOVING) != 0; } }
        /// <summary>
        /// Equal to MaxStep, so a single move may span the whole range.
        /// </summary>
        public int MaxIncrement { get { return MaxStep; } }
        public int MaxStep { get { return get(Tcam.eAAF.AAF_GETMAXSTEP); } }
        public int Position { get { return get(Tcam.eAAF.AAF_GETPOSITION); } }

        public bool TempComp
        {
            get { return false; }
            set { throw new PropertyNotImplementedException("TempComp", true); }
        }

        public bool TempCompAvailable { get { return false; } }

        /// <summary>
        /// The device reports tenths of a degree.
        /// </summary>
        public double Temperature { get { return get(Tcam.eAAF.AAF_GETTEMP) / 10.0; } }

        public void Halt()
        {
            checkConnected().AAF(Tcam.eAAF.AAF_HALT, 0);
        }

        /// <summary>
        /// Reading MaxStep also checks the connection, which is why aaf_ can be used directly
        /// below. With MaxStep 10000, 0 and 10000 are accepted, while -1 or 10001 throw before
        /// anything is sent.
        /// </summary>
        public void Move(int Position)
        {
            int max = MaxStep;
            if (Position < 0 || Position > max)
                throw new InvalidValueException("Move", Position.ToString(), "0 to " + max);
            aaf_.AAF(Tcam.eAAF.AAF_SETPOSITION, Position);
        }

        public void Dispose()
        {
            // An already closed driver returns at once.
            Connected = false;
        }
    }
}
