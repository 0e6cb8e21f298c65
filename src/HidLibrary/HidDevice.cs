/*
 * Contract for a HID device: its handle, open state, description, capabilities, attributes and
 * path. It opens with an optional I/O mode and share mode, and closes again. Data and reports move
 * by blocking, timed or callback reads and writes, plus feature, input and output reports. The
 * three delegates receive the results of the callback forms.
 */
using System;

namespace HidLibrary
{
    internal interface IHidDevice : IDisposable
    {
        IntPtr Handle { get; }
        bool IsOpen { get; }
        string Description { get; }
        HidDeviceCapabilities Capabilities { get; }
        HidDeviceAttributes Attributes { get; }
        string DevicePath { get; }

        void OpenDevice();
        void OpenDevice(DeviceMode deviceMode, ShareMode shareMode);
        void CloseDevice();
        HidDeviceData Read();
        void Read(ReadCallback callback);
        HidDeviceData Read(int timeout);
        void ReadReport(ReadReportCallback callback);
        HidReport ReadReport(int timeout);
        HidReport ReadReport();
        /// <summary>
        /// Returns success, with the bytes passed out through data; the report ID defaults to 0.
        /// </summary>
        bool ReadFeatureData(out byte[] data, byte reportId = 0);
        bool SetOutputReport(byte[] data);
        HidDeviceData GetInputReport(byte reportID);
        void Write(byte[] data, WriteCallback callback);
        bool Write(byte[] data);
        bool Write(byte[] data, int timeout);

        void WriteReport(HidReport report, WriteCallback callback);
        bool WriteReport(HidReport report);
        bool WriteReport(HidReport report, int timeout);

        HidReport CreateReport();
        bool WriteFeatureData(byte[] data);

    }

    internal delegate void ReadCallback(HidDeviceData data);
    internal delegate void ReadReportCallback(HidReport report);
    internal delegate void WriteCallback(bool success);
}
