// Stand-in for WMI (System.Management), whose Mono build throws NotImplementedException from
// ManagementObjectSearcher.Get. Built into the program on non-Windows only, with just what
// ComPortMaster calls. It answers the Win32_USBHub query from Linux sysfs: each USB device whose
// bDeviceClass is 09 is a hub. The folder is BEDIENSOFTWARE_USB_DEVICES, else /sys/bus/usb/devices.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            // Any query other than Select * From Win32_USBHub gets NotSupportedException in this
            // stub, while WMI runs any WQL query.
            if (!Regex.IsMatch(queryString, @"^\s*select\s+\*\s+from\s+Win32_USBHub\s*$", RegexOptions.IgnoreCase))
            {
                throw new NotSupportedException("This WMI stand-in answers only \"Select * From Win32_USBHub\".");
            }
            string folder = Environment.GetEnvironmentVariable("BEDIENSOFTWARE_USB_DEVICES") ?? "/sys/bus/usb/devices";
            ManagementObjectCollection hubs = new ManagementObjectCollection();
            foreach (string device in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
            {
                if (ReadAttribute(device, "bDeviceClass") != "09")
                {
                    continue;
                }
                // Built like Windows' ids, e.g. USB\VID_1D6B&PID_0002\usb1.
                string id = "USB\\VID_" + ReadAttribute(device, "idVendor")?.ToUpperInvariant() + "&PID_" + ReadAttribute(device, "idProduct")?.ToUpperInvariant() + "\\" + Path.GetFileName(device);
                hubs.Add(new ManagementBaseObject(new Dictionary<string, object>
                {
                    { "DeviceID", id },
                    { "PNPDeviceID", id },
                    { "Description", ReadAttribute(device, "product") },
                }));
            }
            return hubs;
        }

        private static string ReadAttribute(string device, string name)
        {
            string file = Path.Combine(device, name);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>, IDisposable
    {
        public void Dispose()
        {
            Clear();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            // A name that is not among the three properties set here throws KeyNotFoundException,
            // unlike WMI, which throws ManagementException.
            return properties[propertyName];
        }
    }
}
