/*
 * Three COM-creatable camera drivers, each a thin subclass of Camera that differs only in the
 * index, ASCOM id and description it hands to the base constructor. Each class carries its own
 * GUID, so COM can create the three drivers separately. Each class also has static hooks that COM
 * registration and unregistration call. They forward to DllUtil.RegUnregASCOM with a true or false
 * flag and the device type "Camera".
 */
using ASCOM;
using ASCOM.Utilities;
using ASCOM.DeviceInterface;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace ASCOM.Alsavel
{
    [ComVisible(true)]
    [Guid("0b309445-1b7e-4d1a-a7af-6efc5f941420")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Camera1: Camera
    {
        const string driverId = "ASCOM.Alsavel.Camera1";
        const string driverDesc = "ASCOM Alsavel Camera 1";
        /// <summary>
        /// The leading argument is the only non-string difference between the drivers: 0 here, 1 in
        /// Camera2 and 2 in Camera3.
        /// </summary>
        public Camera1(): base(0, driverId, driverDesc)
        {
        }
        /// <summary>
        /// The Type argument COM supplies is not used; the class is named explicitly through typeof
        /// instead.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(true, "Camera", driverId, driverDesc, typeof(Camera1));
        }
        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Camera", driverId, driverDesc, typeof(Camera1));
        }
    }
    /// <summary>
    /// Its GUID differs from Camera1's in a single digit; every driver class needs a distinct one.
    /// </summary>
    [ComVisible(true)]
    [Guid("0b309445-2b7e-4d1a-a7af-6efc5f941420")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Camera2 : Camera
    {
        const string driverId = "ASCOM.Alsavel.Camera2";
        const string driverDesc = "ASCOM Alsavel Camera 2";
        public Camera2() : base(1, driverId, driverDesc)
        {
        }
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(true, "Camera", driverId, driverDesc, typeof(Camera2));
        }
        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Camera", driverId, driverDesc, typeof(Camera2));
        }
    }
    [ComVisible(true)]
    [Guid("0b309445-3b7e-4d1a-a7af-6efc5f941420")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Camera3 : Camera
    {
        const string driverId = "ASCOM.Alsavel.Camera3";
        const string driverDesc = "ASCOM Alsavel Camera 3";

        /// <summary>
        /// Index 2 makes this the third of the base class's camera slots.
        /// </summary>
        public Camera3() : base(2, driverId, driverDesc)
        {
        }
        [ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(true, "Camera", driverId, driverDesc, typeof(Camera3));
        }
        [ComUnregisterFunction]
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Camera", driverId, driverDesc, typeof(Camera3));
        }
    }
}
