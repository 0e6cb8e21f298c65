namespace ASCOM.Alsavel
{
    public class Camera
    {
        public Camera(int index, string driverId, string driverDesc) { }
    }
}
