using System;
using System.Runtime.InteropServices;

namespace ASCOM.Alsavel
{
    /// <summary>
    /// ASCOM focuser driver, first instance.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c7cdc73e-e259-4a9c-8e6c-f380a28379f2")]
    [ComVisible(true)]
    public class AAF1 : AAF
    {
        /// <summary>
        /// The ProgID is what the chooser records, so renaming it orphans existing selections.
        /// </summary>
        private const string driverId = "ASCOM.Alsavel.AAF1";
        private const string driverDesc = "ASCOM Alsavel AAF 1";

        /// <summary>
        /// Initializes a new instance of the <see cref="AAF1"/> class.
        /// Must be public for COM registration.
        /// </summary>
        public AAF1() :base(0, driverId, driverDesc) {}

		/// <summary>
		/// Each driver class carries its own hooks because COM calls them per registered type.
		/// </summary>
		[ComRegisterFunction]
        public static void RegisterASCOM(Type t)
        {
            // This first driver uses channel 0; channels run 0 to 2 across the three classes.
            DllUtil.RegUnregASCOM(true, "Focuser", driverId, driverDesc, typeof(AAF1));
        }

        /// <summary>
        /// Called during uninstall by the PIE to remove the
        /// driver from the ASCOM Chooser's driver roster.
        /// </summary>
        /// <param name="t"></param>
        [ComUnregisterFunction] 
        public static void UnregisterASCOM(Type t)
        {
            DllUtil.RegUnregASCOM(false, "Focuser", driverId, driverDesc, typeof(AAF1));
        } 

    }
}
