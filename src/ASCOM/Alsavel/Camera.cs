/*
 * Exposes one camera as an ASCOM ICameraV3 driver. Connecting opens the chosen device and keeps
 * its model record. It then sets the trigger, raw and bit-depth options, resets the bin to 1 and
 * starts pull mode. The subframe lives only in the driver: setbin resets it to the whole binned
 * frame, the client narrows it, and StartExposure checks it before triggering. An exposure is
 * collected only when CameraState, ImageReady or ImageArray calls poll, which pulls a frame if one
 * has arrived and copies the subframe into image_. Cooler members go through tec, which refuses
 * them on models without the cooler flag.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using ASCOM.DeviceInterface;
using ASCOM.Utilities;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// Camera driver shared by Camera1 to Camera3; the index picks the device when the profile
    /// names none for the driver. Frames are raw 16 bit, each taken on a software trigger.
    /// </summary>
    public class Camera : ICameraV3
    {
        readonly int index_;
        readonly string driverId_;
        readonly string driverDesc_;
        Tcam cam_;
        string camid_;
        /// <summary>
        /// Model record of the open device, copied from the enumeration at connect; sizes, pixel
        /// sizes, flags and the bin table are read from it. It is not cleared on disconnect, which
        /// is why model() checks the connection first.
        /// </summary>
        Tcam.ModelV2 model_;
        /// <summary>
        /// Subframe in binned pixels, never sent to the device; poll cuts it out of the pulled
        /// frame.
        /// </summary>
        int startx_, starty_, numx_, numy_;
        /// <summary>
        /// True from StartExposure until poll gets a frame, the exposure is aborted or the camera
        /// is disconnected.
        /// </summary>
        bool exposing_;
        /// <summary>
        /// Last frame cut to the subframe, indexed [x, y]; null from StartExposure until poll fills
        /// it.
        /// </summary>
        int[,] image_;
        /// <summary>
        /// Reported back by LastExposureDuration; laststart_ is kept in UTC for
        /// LastExposureStartTime.
        /// </summary>
        double lastdur_;
        DateTime laststart_;

        public Camera(int index, string driverId, string driverDesc)
        {
            index_ = index;
            driverId_ = driverId;
            driverDesc_ = driverDesc;
        }

        private Tcam checkConnected()
        {
            if (cam_ == null)
                throw new NotConnectedException(driverDesc_ + " is not connected");
            return cam_;
        }

        private Tcam.ModelV2 model()
        {
            checkConnected();
            return model_;
        }

        /// <summary>
        /// The cooler's members are not implemented on a camera without one.
        /// </summary>
        private Tcam tec(string name, bool set)
        {
            // CanSetCCDTemperature goes through model(), so a disconnected camera throws
            // NotConnectedException before the not-implemented check.
            if (!CanSetCCDTemperature)
                throw new PropertyNotImplementedException(name, set);
            return cam_;
        }

        public bool Connected
        {
            get { return cam_ != null; }
            set
            {
                // Setting the state it already has does nothing, so no second handle is opened and
                // Close is never called on null.
                if (value == (cam_ != null)) return;
                if (value)
                {
                    // An empty id makes SelectDevice take the one saved for this driver.
                    string id = "";
                    var dev = EnumUtil.EnumCamera();
                    int sel;
                    using (var profile = new Profile { DeviceType = "Camera" })
                        sel = DllUtil.SelectDevice(dev, profile, driverId_, index_, false, ref id);
                    cam_ = DllUtil.Open(id, 0);
                    if (cam_ == null)
                        throw new NotConnectedException("no camera to open");
                    camid_ = id;
                    // Must be set before the setbin call below, which reads model_ to find the
                    // bin's resolution.
                    model_ = dev[sel].model;
                    // Trigger mode means a frame is taken only when StartExposure calls Trigger.
                    cam_.put_Option(Tcam.eOPTION.OPTION_TRIGGER, 1);
                    cam_.put_Option(Tcam.eOPTION.OPTION_RAW, 1);
                    cam_.put_Option(Tcam.eOPTION.OPTION_BITDEPTH, 1);
                    // ASCOM starts a connection unbinned, whatever the device kept.
                    setbin(1, "BinX");
                    // Started last, once mode, bin and subframe are in place; poll then fetches
                    // frames with PullImage.
                    cam_.StartPullMode();
                }
                else
                {
                    cam_.Close();
                    cam_ = null;
                    camid_ = null;
                    // A pending exposure is forgotten; image_ is kept, but each reader of it
                    // checks the connection first.
                    exposing_ = false;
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
            using (var profile = new Profile { DeviceType = "Camera" })
            using (var dlg = new SetupDialogCamera(profile, driverId_, index_, camid_))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    profile.WriteValue(driverId_, "id", dlg.camid);
            }
        }

        /// <summary>
        /// The model's first resolution, whatever bin is set.
        /// </summary>
        public int CameraXSize { get { return (int)model().res[0].width; } }
        public int CameraYSize { get { return (int)model().res[0].height; } }
        public double PixelSizeX { get { return model().xpixsz; } }
        public double PixelSizeY { get { return model().ypixsz; } }
        public string SensorName { get { return model().name; } }
        /// <summary>
        /// Any model without the mono flag is reported as RGGB.
        /// </summary>
        public SensorType SensorType { get { return 0 != (model().flag & Tcam.FLAG_MONO) ? SensorType.Monochrome : SensorType.RGGB; } }
        /// <summary>
        /// Full scale of 16-bit samples, fixed whatever the device.
        /// </summary>
        public int MaxADU { get { checkConnected(); return 65535; } }

        /// <summary>
        /// The resolution and the software bin that the device is set to.
        /// </summary>
        private void binning(out uint res, out int digital)
        {
            // res is the device's resolution index and digital its software binning option.
            checkConnected().get_eSize(out res);
            cam_.get_Option(Tcam.eOPTION.OPTION_BINNING, out digital);
        }

        /// <summary>
        /// A bin the model has as a resolution is done in hardware, any other in software.
        /// </summary>
        private short getbin()
        {
            uint res;
            int digital;
            binning(out res, out digital);
            // Res2Bin combines both into the single bin reported to clients.
            return BinUtil.Res2Bin(model_, res, digital);
        }

        /// <summary>
        /// The binned frame: the resolution in use, binned in software and rounded down to even.
        /// </summary>
        private void framesize(out int w, out int h)
        {
            uint res;
            int digital;
            binning(out res, out digital);
            w = BinUtil.Binning((int)model_.res[res].width, digital);
            h = BinUtil.Binning((int)model_.res[res].height, digital);
        }

        /// <summary>
        /// One bin serves both axes. The subframe becomes the whole binned frame, for the client
        /// to narrow after the bin.
        /// </summary>
        private void setbin(short bin, string name)
        {
            // Checked against maxbin before anything is sent, so a rejected bin leaves the device
            // and the subframe untouched.
            short max = BinUtil.maxbin(model());
            if (bin < 1 || bin > max)
                throw new InvalidValueException(name, bin.ToString(), "1 to " + max);
            uint res;
            int digital;
            // Bin2Res splits the bin into a hardware resolution and a software bin; the resolution
            // is set first.
            BinUtil.Bin2Res(model_, bin, out res, out digital);
            cam_.put_eSize(res);
            cam_.put_Option(Tcam.eOPTION.OPTION_BINNING, digital);
            // An old subframe may not fit the new bin, so it becomes the whole binned frame, read
            // back from the device after the change.
            startx_ = starty_ = 0;
            framesize(out numx_, out numy_);
        }

        /// <summary>
        /// Both axes read and set the same bin, so setting BinY also changes BinX.
        /// </summary>
        public short BinX { get { return getbin(); } set { setbin(value, "BinX"); } }
        public short BinY { get { return getbin(); } set { setbin(value, "BinY"); } }
        public short MaxBinX { get { return BinUtil.maxbin(model()); } }
        public short MaxBinY { get { return BinUtil.maxbin(model()); } }
        public bool CanAsymmetricBin { get { return false; } }

        /// <summary>
        /// Setters store any value; ranges are checked only in StartExposure.
        /// </summary>
        public int StartX { get { checkConnected(); return startx_; } set { checkConnected(); startx_ = value; } }
        public int StartY { get { checkConnected(); return starty_; } set { checkConnected(); starty_ = value; } }
        public int NumX { get { checkConnected(); return numx_; } set { checkConnected(); numx_ = value; } }
        public int NumY { get { checkConnected(); return numy_; } set { checkConnected(); numy_ = value; } }

        /// <summary>
        /// The device counts microseconds, so a reported 100 becomes 0.0001 s.
        /// </summary>
        public double ExposureMin { get { uint min, max; checkConnected().get_ExpoTimeRange(out min, out max); return min / 1e6; } }
        public double ExposureMax { get { uint min, max; checkConnected().get_ExpoTimeRange(out min, out max); return max / 1e6; } }
        public double ExposureResolution { get { return 1e-6; } }

        /// <summary>
        /// The subframe is checked here, against the binned frame, since the client sets it in
        /// pieces.
        /// </summary>
        public void StartExposure(double Duration, bool Light)
        {
            // Reading these also checks the connection.
            double min = ExposureMin, max = ExposureMax;
            if (Duration < min || Duration > max)
                throw new InvalidValueException("StartExposure", Duration.ToString(), min + " to " + max);
            int w, h;
            framesize(out w, out h);
            // Example: with a binned frame of 3000x2000, a subframe 1000 wide at x 2500 fails
            // because 2500 + 1000 > 3000, and nothing is sent.
            if (startx_ < 0 || starty_ < 0 || numx_ < 1 || numy_ < 1 || startx_ + numx_ > w || starty_ + numy_ > h)
                throw new InvalidValueException("StartExposure", string.Format("{0}x{1} at {2},{3}", numx_, numy_, startx_, starty_), w + "x" + h);
            // Rounded to whole microseconds: 1.5 s is sent as 1500000.
            cam_.put_ExpoTime((uint)Math.Round(Duration * 1e6));
            // Cleared before the trigger so ImageReady cannot report the previous frame for this
            // exposure.
            image_ = null;
            cam_.Trigger(1);
            exposing_ = true;
            lastdur_ = Duration;
            // The start time is taken after triggering, in UTC.
            laststart_ = DateTime.UtcNow;
        }

        /// <summary>
        /// The device has no callback here, so the frame is taken when a client asks, cut to the
        /// subframe.
        /// </summary>
        private void poll()
        {
            checkConnected();
            // Nothing is pulled when no exposure is pending, so a finished image_ stays until the
            // next StartExposure.
            if (!exposing_) return;
            int w, h;
            ushort[] frame = cam_.PullImage(out w, out h);
            // Null means no frame yet; the exposure stays pending and a later poll tries again.
            if (frame == null) return;
            exposing_ = false;
            // The subframe used is the one current at poll time, not at StartExposure. The pulled
            // frame's row length is w: with w 3000, pixel (0,0) of a subframe at 10,20 is
            // frame[20*3000 + 10].
            image_ = new int[numx_, numy_];
            for (int y = 0; y < numy_; ++y)
                for (int x = 0; x < numx_; ++x)
                    image_[x, y] = frame[(starty_ + y) * w + startx_ + x];
        }

        /// <summary>
        /// Reading the state is also what collects a finished exposure.
        /// </summary>
        public CameraStates CameraState { get { poll(); return exposing_ ? CameraStates.cameraExposing : CameraStates.cameraIdle; } }
        public bool ImageReady { get { poll(); return image_ != null; } }

        public object ImageArray
        {
            get
            {
                // Going through ImageReady pulls the frame if it has arrived.
                if (!ImageReady)
                    throw new InvalidOperationException("no image is ready");
                return image_;
            }
        }

        public bool CanAbortExposure { get { return true; } }

        public void AbortExposure()
        {
            // Trigger(0) is sent to abort; an earlier image_ is kept.
            checkConnected().Trigger(0);
            exposing_ = false;
        }

        public double LastExposureDuration { get { checkConnected(); return lastdur_; } }
        /// <summary>
        /// ISO-style text of the UTC start time, to milliseconds, with no zone suffix.
        /// </summary>
        public string LastExposureStartTime { get { checkConnected(); return laststart_.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture); } }

        public short Gain
        {
            // The device gain is unsigned and is cast to short.
            get { ushort gain; checkConnected().get_Gain(out gain); return (short)gain; }
            set
            {
                // The range is read from the device on each set.
                short min = GainMin, max = GainMax;
                if (value < min || value > max)
                    throw new InvalidValueException("Gain", value.ToString(), min + " to " + max);
                cam_.put_Gain((ushort)value);
            }
        }

        public short GainMin { get { ushort min, max; checkConnected().get_GainRange(out min, out max); return (short)min; } }
        public short GainMax { get { ushort min, max; checkConnected().get_GainRange(out min, out max); return (short)max; } }

        /// <summary>
        /// Reads the model's cooler flag, so it needs a connection.
        /// </summary>
        public bool CanSetCCDTemperature { get { return 0 != (model().flag & Tcam.FLAG_TEC); } }

        /// <summary>
        /// The device counts tenths of a degree.
        /// </summary>
        public double CCDTemperature { get { short t; tec("CCDTemperature", false).get_Temperature(out t); return t / 10.0; } }

        public bool CoolerOn
        {
            // Any nonzero reading counts as on; setting sends 1 or 0.
            get { int v; tec("CoolerOn", false).get_Option(Tcam.eOPTION.OPTION_TEC, out v); return v != 0; }
            set { tec("CoolerOn", true).put_Option(Tcam.eOPTION.OPTION_TEC, value ? 1 : 0); }
        }

        public double SetCCDTemperature
        {
            get { int v; tec("SetCCDTemperature", false).get_Option(Tcam.eOPTION.OPTION_TECTARGET, out v); return v / 10.0; }
            // Sent in tenths of a degree: -15.0 becomes -150, and -10.25 gives -102.5, which
            // Math.Round rounds to even, -102.
            set { tec("SetCCDTemperature", true).put_Option(Tcam.eOPTION.OPTION_TECTARGET, (int)Math.Round(value * 10)); }
        }

        public void Dispose()
        {
            // Dispose only disconnects; an already closed driver returns at once.
            Connected = false;
        }
    }
}
