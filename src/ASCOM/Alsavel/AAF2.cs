using System;
using System.Runtime.InteropServices;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// ASCOM focuser driver, second instance.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c7cdc73e-e359-4a9c-8e6c-f380a28379f2")]
    [ComVisible(true)]
    public class AAF2 : AAF
    {
        /// <summary>
        /// The ProgID must stay unique among the three drivers and match what the chooser stores,
        /// or saved selections stop resolving.
        /// </summary>
        private const string driverId = "ASCOM.Alsavel.AAF2";
        private const string driverDesc = "ASCOM Alsavel AAF 2";

        /// <summary>
        /// Initializes a new instance of the <see cref="AAF2"/> class.
        /// Must be public for COM registration.
        /// </summary>
        public AAF2() :base(1, driverId, driverDesc) {}

		/// <summary>
		/// COM registration calls this; it passes this class explicitly rather than using t.
		/// </summary>
		[ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            // Channel index passed to the base is 1, so this second driver maps to zero-based
            // channel 1.
            DllUtil.RegUnregASCOM(true, "Focuser", driverId, driverDesc, typeof(AAF2));
        }

        /// <summary>
        /// Called during uninstall by the PIE to remove the
        /// driver from the ASCOM Chooser's driver roster.
        /// </summary>
        /// <param name="t"></param>
        [ComUnregisterFunction] 
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Focuser", driverId, driverDesc, typeof(AAF2));
        } 
    }
}
