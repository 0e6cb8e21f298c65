// Stand-in for the ASCOM Platform, which no package served here holds: the device interfaces with
// only the members these drivers implement, the exceptions they throw, and the Chooser's profile,
// which keeps its entries in files so that a registration or a saved setting outlives the process.
using System;
using System.Collections.Generic;
using System.IO;

namespace ASCOM
{
    /// <summary>
    /// These exceptions keep Exception's default HResult in this stub, while the Platform gives
    /// each kind its own ASCOM error number.
    /// </summary>
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message) { }
    }

    public class NotConnectedException : DriverException
    {
        public NotConnectedException(string message) : base(message) { }
    }

    public class InvalidValueException : DriverException
    {
        public InvalidValueException(string propertyOrMethod, string value, string range)
            : base(string.Format("{0}: {1} is outside {2}", propertyOrMethod, value, range)) { }
    }

    public class InvalidOperationException : DriverException
    {
        public InvalidOperationException(string message) : base(message) { }
    }

    public class PropertyNotImplementedException : DriverException
    {
        public PropertyNotImplementedException(string property, bool accessorSet)
            : base(string.Format("{0} {1} is not implemented", property, accessorSet ? "set" : "get")) { }
    }
}

namespace ASCOM.DeviceInterface
{
    public enum CameraStates { cameraIdle = 0, cameraWaiting = 1, cameraExposing = 2, cameraReading = 3, cameraDownload = 4, cameraError = 5 }

    public enum SensorType { Monochrome = 0, Color = 1, RGGB = 2, CMYG = 3, CMYG2 = 4, LRGB = 5 }

    public interface IFocuserV3 : IDisposable
    {
        bool Connected { get; set; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        string Name { get; }
        void SetupDialog();
        bool Absolute { get; }
        bool IsMoving { get; }
        int MaxIncrement { get; }
        int MaxStep { get; }
        int Position { get; }
        bool TempComp { get; set; }
        bool TempCompAvailable { get; }
        double Temperature { get; }
        void Halt();
        void Move(int Position);
    }

    public interface ICameraV3 : IDisposable
    {
        bool Connected { get; set; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        string Name { get; }
        void SetupDialog();
        short BinX { get; set; }
        short BinY { get; set; }
        CameraStates CameraState { get; }
        int CameraXSize { get; }
        int CameraYSize { get; }
        bool CanAbortExposure { get; }
        bool CanAsymmetricBin { get; }
        bool CanSetCCDTemperature { get; }
        double CCDTemperature { get; }
        bool CoolerOn { get; set; }
        object ImageArray { get; }
        bool ImageReady { get; }
        double LastExposureDuration { get; }
        string LastExposureStartTime { get; }
        int MaxADU { get; }
        short MaxBinX { get; }
        short MaxBinY { get; }
        int NumX { get; set; }
        int NumY { get; set; }
        double PixelSizeX { get; }
        double PixelSizeY { get; }
        double SetCCDTemperature { get; set; }
        int StartX { get; set; }
        int StartY { get; set; }
        void AbortExposure();
        void StartExposure(double Duration, bool Light);
        double ExposureMax { get; }
        double ExposureMin { get; }
        double ExposureResolution { get; }
        short Gain { get; set; }
        short GainMax { get; }
        short GainMin { get; }
        string SensorName { get; }
        SensorType SensorType { get; }
    }

    public interface IFilterWheelV2 : IDisposable
    {
        bool Connected { get; set; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        string Name { get; }
        void SetupDialog();
        int[] FocusOffsets { get; }
        string[] Names { get; }
        short Position { get; set; }
    }
}

namespace ASCOM.Utilities
{
    /// <summary>
    /// One file a driver under [application data]/ASCOM/Profile/[DeviceType] Drivers, one line a
    /// value as name=value; the description is the value with the empty name, as a registry key's
    /// default value is.
    /// </summary>
    public class Profile : IDisposable
    {
        /// <summary>
        /// DeviceType starts as null in this stub, so a profile used before it is set reads and
        /// writes under a folder named " Drivers"; the Platform's Profile starts with Telescope.
        /// </summary>
        public string DeviceType { get; set; }

        string path(string driverId)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Profile", DeviceType + " Drivers", driverId);
        }

        Dictionary<string, string> load(string driverId)
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(path(driverId)))
                foreach (var line in File.ReadAllLines(path(driverId)))
                {
                    int eq = line.IndexOf('=');
                    if (eq >= 0)
                        values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return values;
        }

        public bool IsRegistered(string driverId)
        {
            return File.Exists(path(driverId));
        }

        public void Register(string driverId, string descriptiveName)
        {
            WriteValue(driverId, "", descriptiveName);
        }

        public void Unregister(string driverId)
        {
            File.Delete(path(driverId));
        }

        /// <summary>
        /// An unknown name, or an unregistered driver, reads as an empty string.
        /// </summary>
        public string GetValue(string driverId, string name)
        {
            string val;
            return load(driverId).TryGetValue(name, out val) ? val : "";
        }

        public void WriteValue(string driverId, string name, string value)
        {
            var values = load(driverId);
            values[name] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path(driverId)));
            var lines = new List<string>();
            foreach (var kv in values)
                lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path(driverId), lines);
        }

        public void Dispose() { }
    }
}
