namespace Bediensoftware.Models.Device
{
    /// <summary>
    /// Plain data holder for one discovered or listed controller.
    /// </summary>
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
        /// Fills only DeviceMACAdress, not DeviceMacAddress; callers using this constructor must
        /// read the misspelled property.
        /// </summary>
        public DeviceModel(string deviceIPAddress, string deviceMACAdress)
        {
            DeviceIPAddress = deviceIPAddress;
            DeviceMACAdress = deviceMACAdress;
        }

        public DeviceModel()
        {
        }

        public string DeviceName { get; set; }

        public string DeviceMacAddress { get; set; }

        public string DeviceIPAddress { get; set; }

        /// <summary>
        /// Separate from DeviceMacAddress; the two are never synchronized.
        /// </summary>
        public string DeviceMACAdress { get; set; }
        public string SerialNumber { get; set; }

        public string ConnectionType { get; set; }

        public string ActuatorName { get; set; }

    }
}
