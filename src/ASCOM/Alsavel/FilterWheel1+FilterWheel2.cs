/*
 * Two COM-creatable filter wheel drivers built the same way as the camera drivers. Each subclasses
 * FilterWheel and passes its own index (0 or 1), ASCOM id and description to the base constructor.
 * Static hooks tied to COM registration and unregistration forward to DllUtil.RegUnregASCOM with
 * device type "FilterWheel".
 */
using System;
using System.Runtime.InteropServices;

using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;

namespace ASCOM.Alsavel
{
    [ComVisible(true)]
    [Guid("8df09937-f6c2-4294-a242-3ba02e041c9f")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FilterWheel1 : FilterWheel
    {
        const string driverId = "ASCOM.Alsavel.FilterWheel1";
        const string driverDesc = "ASCOM Alsavel FilterWheel 1";
        public FilterWheel1() : base(0, driverId, driverDesc)
        {
        }
        /// <summary>
        /// The Type parameter is ignored, and typeof(FilterWheel1) is passed explicitly.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(true, "FilterWheel", driverId, driverDesc, typeof(FilterWheel1));
        }
        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "FilterWheel", driverId, driverDesc, typeof(FilterWheel1));
        }
    }
    /// <summary>
    /// This GUID differs from FilterWheel1's in one digit.
    /// </summary>
    [ComVisible(true)]
    [Guid("8df09937-f6c3-4294-a242-3ba02e041c9f")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FilterWheel2 : FilterWheel
    {
        const string driverId = "ASCOM.Alsavel.FilterWheel2";
        const string driverDesc = "ASCOM Alsavel FilterWheel 2";
        /// <summary>
        /// Index 1 is the second wheel; FilterWheel1 uses 0.
        /// </summary>
        public FilterWheel2() : base(1, driverId, driverDesc)
        {
        }
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(true, "FilterWheel", driverId, driverDesc, typeof(FilterWheel2));
        }
        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "FilterWheel", driverId, driverDesc, typeof(FilterWheel2));
        }
    }
}
