namespace ASCOM.Alsavel
{
    public class FilterWheel
    {
        public FilterWheel(int index, string driverId, string driverDesc) { }
    }
}
