/*
 * Lists the USB hubs that Windows reports through a WMI query on Win32_USBHub. Each hub is kept as
 * a USBDeviceInfo record holding its device ID, Plug and Play ID and description.
 */
using System.Collections.Generic;
using System.Management;


namespace Bediensoftware.Models.Connection.ComPort
{
    public class ComPortMaster
    {
        public List<USBDeviceInfo> Devices { get; set; }
        public ComPortMaster ()
        {
            Devices = new List<USBDeviceInfo>();
            // The list is filled during construction, so a new instance already holds the hubs
            // present at that moment.
            GetUSBDevices();
        }
        /// <summary>
        /// Lists the hubs anew on each call, so calling again after construction refreshes Devices.
        /// </summary>
        public List<USBDeviceInfo> GetUSBDevices()
        {
            Devices.Clear();
            ManagementObjectCollection collection;
            using (var searcher = new ManagementObjectSearcher(@"Select * From  Win32_USBHub"))
                collection = searcher.Get();
            foreach (var device in collection)
            {
                // A property that WMI reports as null becomes a null string here.
                Devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description")
                ));
            }
            collection.Dispose();
            // Returns the same list object as Devices, so a list obtained earlier is cleared and
            // refilled by a later call rather than replaced.
            return Devices;
        }
    }

    public class USBDeviceInfo
   {
      public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
      {
        this.DeviceID = deviceID;
        this.PnpDeviceID = pnpDeviceID;
        this.Description = description;
      }
      public string DeviceID { get; private set; }
      public string PnpDeviceID { get; private set; }
      public string Description { get; private set; }
   }
}
