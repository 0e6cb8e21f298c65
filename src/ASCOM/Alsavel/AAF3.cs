using System;
using System.Runtime.InteropServices;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// ASCOM focuser driver, third instance.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c7cdc73e-e459-4a9c-8e6c-f380a28379f2")]
    [ComVisible(true)]
    public class AAF3 : AAF
    {
        /// <summary>
        /// The ProgID must differ from the other two drivers, since each registers its own chooser
        /// entry.
        /// </summary>
        private const string driverId = "ASCOM.Alsavel.AAF3";
        private const string driverDesc = "ASCOM Alsavel AAF 3";

        /// <summary>
        /// Initializes a new instance of the <see cref="AAF3"/> class.
        /// Must be public for COM registration.
        /// </summary>
        public AAF3() :base(2, driverId, driverDesc) {}

		/// <summary>
		/// Registration uses typeof(AAF3) directly, so copying this class requires updating that
		/// type too.
		/// </summary>
		[ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            // The base receives channel 2; the display number is one higher than the channel
            // index.
            DllUtil.RegUnregASCOM(true, "Focuser", driverId, driverDesc, typeof(AAF3));
        }

        /// <summary>
        /// Called during uninstall by the PIE to remove the
        /// driver from the ASCOM Chooser's driver roster.
        /// </summary>
        /// <param name="t"></param>
        [ComUnregisterFunction] 
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Focuser", driverId, driverDesc, typeof(AAF3));
        } 
    }
}
