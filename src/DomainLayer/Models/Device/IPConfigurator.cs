/*
 * Stores the last connected controller's IP and MAC address in IPConfig.ini, resolved against the
 * current working directory. init_IPconfigsFile either loads both addresses into
 * ConnectedDeviceModel or creates a file with bare labels. save_CurrentIPAddress writes the
 * current ConnectedDeviceModel values back, but only when the file already exists, so init must
 * run first for anything to be stored.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Bediensoftware.Models.Device;

namespace DomainLayer.Models.Device
{
    public static class IPConfigurator
    {
        private const string FILENAME = "IPConfig.ini";
        private const string _emptyIPAddress = "latest connected IP address: ";
        private const string _emptyMACAddress = "latest connected MAC address: ";

        public static void init_IPconfigsFile()
        {
            try
            {
                if (File.Exists(FILENAME))
                {
                    string fileContent = File.ReadAllText(FILENAME);

                    // Find the first IP and MAC address.
                    Match matchIP = Regex.Match(fileContent, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}", RegexOptions.IgnoreCase);
                    // Needs twelve hex digits in a row, so a MAC written with separators such as
                    // colons does not match and nothing is loaded.
                    Match matchMAC = Regex.Match(fileContent, @"[A-Fa-f0-9]{12}", RegexOptions.IgnoreCase);
                    if (matchIP.Success && matchMAC.Success)
                    {
                        // Passing null clears any actuator and device name already held in
                        // ConnectedDeviceModel.
                        ConnectedDeviceModel.Select(matchIP.Value, matchMAC.Value, null, null);
                    }
                }
                else
                {
                    // The new file has labels with no values, so the next init finds no match and
                    // leaves ConnectedDeviceModel as it is.
                    File.WriteAllText(FILENAME, (_emptyIPAddress + "\n" + _emptyMACAddress));
                }
            }
            catch (Exception e)
            {
                throw new Exception("not able to create IPConfig.ini File, contact to your Admin. " + "System Error description: " + e.Message);
            }
        }

        public static void save_CurrentIPAddress()
        {
            try
            {
                if (File.Exists(FILENAME))
                {
                    // Null properties concatenate as empty text, giving the same content as a
                    // freshly created file.
                    string newOutPutString = _emptyIPAddress + ConnectedDeviceModel.DeviceIPAddress + "\n" + _emptyMACAddress + ConnectedDeviceModel.DeviceMACAddress;
                    File.WriteAllText(FILENAME, newOutPutString);
                }
                else
                {
                    //NOTHING TO SAVE ...
                }
            }
            catch (Exception e)
            {
                throw new Exception("not able to save to IPConfig.ini file, contact to your Admin. " + "System Error description: " + e.Message);
            }


        }
    }
}
