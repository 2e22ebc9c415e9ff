using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Bediensoftware.Models.Connection.ComPort;
using Bediensoftware.Models.Connection.TCP_SC;
using DomainLayer.Models.Algorithms;
using DomainLayer.Models.Device;
using Xunit;

namespace Bediensoftware.Tests
{
    /// <summary>The public calls that nothing in the program calls yet.</summary>
    public class PublicCallsTests
    {
        [Fact]
        public void ComPortMaster_ListsTheUsbHubsOnly()
        {
            Ui.Run(() =>
            {
                // Class 09 is the USB hub class; the mouse with class 00 is the entry expected to
                // be left out.
                AddUsbDevice("usb1", "09", "1d6b", "0002", "xHCI Host Controller");
                AddUsbDevice("1-1", "09", "05e3", "0608", "USB2.0 Hub");
                AddUsbDevice("1-2", "00", "046d", "c077", "USB Optical Mouse");
                // The variable must be set before ComPortMaster is constructed, since its Devices
                // list is read straight after.
                Environment.SetEnvironmentVariable("BEDIENSOFTWARE_USB_DEVICES", Path.GetFullPath("usb"));
                try
                {
                    List<USBDeviceInfo> hubs = new ComPortMaster().Devices;

                    // IDs take the form USB\VID_<vendor>&PID_<product>\<folder> with the hex
                    // upper-cased, and the expected order puts VID_05E3 before VID_1D6B.
                    Assert.Equal(new[] { @"USB\VID_05E3&PID_0608\1-1", @"USB\VID_1D6B&PID_0002\usb1" }, hubs.Select(h => h.DeviceID));
                    Assert.Equal(hubs.Select(h => h.DeviceID), hubs.Select(h => h.PnpDeviceID));
                    Assert.Equal(new[] { "USB2.0 Hub", "xHCI Host Controller" }, hubs.Select(h => h.Description));
                }
                finally
                {
                    // Cleared in finally so that a failed assertion still leaves later tests
                    // without the fake tree.
                    Environment.SetEnvironmentVariable("BEDIENSOFTWARE_USB_DEVICES", null);
                }
            });
        }

        [Fact]
        public void ControllerParamsExporter_SavesAndLoadsItsFiles_AndReportsWhatFails()
        {
            Ui.Run(() =>
            {
                List<double> y = new List<double> { 1.5, 2 }, x = new List<double> { 0, 0.2 };
                ControllerParamsExporter.save_SetPoints(y, x, new List<double> { 3 }, new List<double> { 0.4 }, "setpoints.txt");
                // Each list is written as a label, five spaces and its values comma-joined in
                // brackets, with blank lines between the sections.
                Assert.Equal("Y axis measured position points     [1.5,2]\n\nX axis measured time points     [0,0.2]\n\n\n\n"
                    + "Y axis desired position points     [3]\n\nX axis desired position points     [0.4]", File.ReadAllText("setpoints.txt"));

                ControllerParamsExporter.save_ResonancePoints(y, x, "resonance.txt");
                Assert.Equal("Y axis measured position points     [1.5,2]\n\nX axis measured time points     [0,0.2]", File.ReadAllText("resonance.txt"));

                ControllerParamsExporter.save_ControllerParams(new Dictionary<string, string> { { "kp", "0.5" }, { "cl", "1" } }, "parameters.txt");
                // Every pair becomes "[key, value]" followed by an empty line, in the dictionary's
                // insertion order.
                Assert.Equal(new[] { "[kp, 0.5]", "", "[cl, 1]", "" }, File.ReadAllLines("parameters.txt"));

                File.WriteAllText("points.txt", "1.5, 2,3\r\n");
                // Spaces after commas and the trailing CRLF must not stop the values from parsing.
                Assert.Equal(new[] { 1.5, 2, 3 }, ControllerParamsExporter.load_SetPoints("points.txt"));

                File.WriteAllText("bad.txt", "1.5,two");
                Exception bad = Assert.Throws<Exception>(() => ControllerParamsExporter.load_SetPoints("bad.txt"));
                Assert.StartsWith("not able to open/create/load bad.txtfile", bad.Message);

                // The folder "missing" does not exist in the fresh working folder, so the write
                // fails.
                Exception unwritable = Assert.Throws<Exception>(() => ControllerParamsExporter.save_ResonancePoints(y, x, Path.Combine("missing", "r.txt")));
                Assert.StartsWith("not able to save to ", unwritable.Message);
            });
        }

        [Fact]
        public void ArbitraryWaveformGenerator_MakesSawToothAndSquareShapes()
        {
            // Six samples rise 0, 1, 2, 3 and then start again from 0.
            Assert.Equal(new double[] { 0, 1, 2, 3, 0, 1 }, ArbitraryWaveformGenerator.SawToothShape(6, 4, 1, 4));
            // Seven samples repeat the pattern 5, 5, -1.
            Assert.Equal(new double[] { 5, 5, -1, 5, 5, -1, 5 }, ArbitraryWaveformGenerator.SquareShape(7, 2, 1, -1, 5));
        }

        [Fact]
        public void TCPMaster_SendReceive_GetsTheDeviceReply_AndClientFailsWhereNothingListens()
        {
            TCPMaster master = new TCPMaster(Ui.Device1.Address, 23);
            master.Client();
            master.Send("kd,0.125\r");
            // A set gets no reply, so Receive gives up after ReceiveTimeout.
            Task<Exception> receive = Task.Run(() => Record.Exception(() => master.Receive(1024)));
            // The ten-second bound makes a Receive that never times out fail the test instead of
            // hanging it.
            Assert.True(receive.Wait(10000), "Receive did not time out");
            Assert.IsType<SocketException>(receive.Result);
            master.Close();

            master = new TCPMaster(Ui.Device1.Address, 23);
            master.Client();
            // A new connection reads back the value set above, so the set took effect even though
            // it got no reply.
            Assert.Equal("kd,0.125\r\n", master.SendReceive("kd\r", 1024));
            master.Close();

            Assert.Throws<SocketException>(() => new TCPMaster(IPAddress.Parse("127.0.0.29"), 23).Client());
        }

        /// <summary>
        /// Builds one device folder with attribute files that each end in a newline; the relative
        /// "usb" path resolves inside Run's working folder.
        /// </summary>
        private static void AddUsbDevice(string name, string deviceClass, string vendor, string product, string productName)
        {
            string device = Directory.CreateDirectory(Path.Combine("usb", name)).FullName;
            File.WriteAllText(Path.Combine(device, "bDeviceClass"), deviceClass + "\n");
            File.WriteAllText(Path.Combine(device, "idVendor"), vendor + "\n");
            File.WriteAllText(Path.Combine(device, "idProduct"), product + "\n");
            File.WriteAllText(Path.Combine(device, "product"), productName + "\n");
        }
    }
}
