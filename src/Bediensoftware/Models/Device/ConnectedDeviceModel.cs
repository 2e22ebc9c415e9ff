namespace Bediensoftware.Models.Device
{
    /// <summary>
    /// Process-wide record of the currently selected controller; every reader sees the last value
    /// written by Select or Reset.
    /// </summary>
    public static class ConnectedDeviceModel
    {
        public static string DeviceIPAddress { get; set; }
        public static string DeviceMACAddress { get; set; }
        public static string ActuatorName { get; set; }
        public static string DeviceName { get; set; }

        public static void Select(string deviceIPAddress, string deviceMACAddress, string actuatorName, string deviceName)
        {
            DeviceIPAddress = deviceIPAddress;
            DeviceMACAddress = deviceMACAddress;
            ActuatorName = actuatorName;
            DeviceName = deviceName;
        }

        /// <summary>
        /// Sets all four fields to empty strings rather than null, so string concatenation in
        /// IPConfigurator writes an empty value.
        /// </summary>
        public static void Reset()
        {
            var EMPTY = "";
            DeviceName = EMPTY;
            ActuatorName = EMPTY;
            DeviceMACAddress = EMPTY;
            DeviceIPAddress = EMPTY;
        }
    }
}
