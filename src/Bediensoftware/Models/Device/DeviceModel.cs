/*
 * Plain data holder for one device's name, MAC and IP address, serial number, connection type and
 * actuator name, all settable after construction.
 */
namespace Bediensoftware.Models.Device
{
    public class DeviceModel
    {
        public DeviceModel(string deviceName, string deviceMacAddress, 
            string deviceIPAddress, string serialNumber, string connectionType, string actuatorName)
        {
            this.DeviceName = deviceName;
            this.DeviceMacAddress = deviceMacAddress;
            this.DeviceIPAddress = deviceIPAddress;
            this.SerialNumber = serialNumber;
            this.ConnectionType = connectionType;
            this.ActuatorName = actuatorName;
        }

        /// <summary>
        /// Fills only the two addresses; the other four properties stay null until assigned.
        /// </summary>
        public DeviceModel(string deviceIPAddress, string deviceMacAddress)
        {
            DeviceIPAddress = deviceIPAddress;
            DeviceMacAddress = deviceMacAddress;
        }

        /// <summary>
        /// Leaves every property null, for callers that set them one by one.
        /// </summary>
        public DeviceModel()
        {
        }

        public string DeviceName { get; set; }

        public string DeviceMacAddress { get; set; }

        public string DeviceIPAddress { get; set; }

        public string SerialNumber { get; set; }

        public string ConnectionType { get; set; }

        public string ActuatorName { get; set; }

    }
}
