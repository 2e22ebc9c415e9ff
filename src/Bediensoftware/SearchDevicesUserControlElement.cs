/*
 * A card for one device found on the network. The constructor queries the device twice over TCP
 * port 23: "desc" returns the actuator name, and an empty command returns the device name. Load
 * copies these values and the IP and MAC into the labels. Clicking the button records the device
 * in ConnectedDeviceModel, saves the IP through IPConfigurator and then raises
 * On_btn_selectDevice_Click. updateButtonStates sets the button and panel from reachability and
 * from whether this card's IP is the connected one.
 */
using System;
using System.Windows.Forms;
using DomainLayer.Models.Device;
using Bediensoftware.Models.Connection.TCP_SC;
using Bediensoftware.Models.Device;
using System.Net;

using System.Timers;
using System.Threading;
using System.Drawing;
namespace Bediensoftware
{
    public partial class SearchDevicesUserControlElement : UserControl
    {
        protected override CreateParams CreateParams
        {
            get
            {

                var handleParam = base.CreateParams;
                handleParam.Style &= ~0x02000000; // Turn off WS_CLIPCHILDREN
                return handleParam;
            }
        }

        public event EventHandler On_btn_selectDevice_Click;
        public string DeviceName { get; set; }
        public string ActuatorName { get; set; }
        public string DeviceIP { get; set; }
        public string DeviceMAC { get; set; }
        public string ConnectionType { get; set; }
        public string SerialNumber { get; set; }
        public bool isReachable { get; set; } = true;
        /// <summary>
        /// Static, so every card shares one flag; the code here sets it to true on any selection
        /// and never resets it.
        /// </summary>
        public static bool IsSelected { get; set; }

        
        public SearchDevicesUserControlElement(String ip, String mac)
        {
            
            InitializeComponent();
            DeviceIP = ip;
            DeviceMAC = mac;
            // The reply to "desc" is stripped of its "desc," prefix. Both queries run
            // synchronously inside the constructor, each taking at least 220 ms of sleeps. A
            // failed query leaves the text empty and sets isReachable to false.
            ActuatorName = NV200_sendReceive("desc").Replace("desc,", "");
            // '>' becomes a space and then all spaces are removed, e.g. "NV200 >" becomes "NV200".
            DeviceName = NV200_sendReceive("").Replace('>', ' ').Replace(" ", "");
        }

        /// <summary>
        /// Opens a new connection for each call, sends the command ending in a carriage return,
        /// waits 200 ms for the answer, reads with a limit of 4096 and closes the connection. If
        /// any step throws, the card is marked unreachable and an empty string is returned.
        /// </summary>
        private String NV200_sendReceive(String fullCommandValue)
        {
            String data = String.Empty;
            try
            {
                TCPMaster sender = new TCPMaster(IPAddress.Parse(DeviceIP), 23);

                if (sender != null)
                {
                    sender.Client();
                    Thread.Sleep(10);
                    sender.Send(fullCommandValue + "\r");
                    Thread.Sleep(200);
                    data = sender.Receive(4096);
                    Thread.Sleep(10);
                    sender.Close();
                }
            } 
            catch (Exception)
            {
                isReachable = false;
            }
            // Trailing CR, LF and NUL characters are cut off, so an empty reply stays empty.
            return data.TrimEnd('\r', '\n', '\0');
        }

        private void SearchDevicesUserControlElement_Load(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.None;
            label_deviceMAC.Text = "MAC: " + DeviceMAC;
            label_connectionType.Text = "Connection: "+ "Ethernet";
            label_IP.Text = "IP: " + DeviceIP;
            label_actuatorName.Text = "Actuator: " + ActuatorName;
            label_deviceName.Text = "Device: " + DeviceName;
            updateButtonStates();
        }

        private void btn_selectDevice_Click(object sender, EventArgs e)
        {
            IsSelected = true;
            // The model is updated before the event is raised, so subscribers already find this
            // device in ConnectedDeviceModel.
            ConnectedDeviceModel.Select(DeviceIP, DeviceMAC, ActuatorName, DeviceName);
            IPConfigurator.save_CurrentIPAddress();
            On_btn_selectDevice_Click?.Invoke(this, EventArgs.Empty);

        }


        private void btn_selectDevice_MouseHover(object sender, EventArgs e)
        {
       
        }

        private void btn_selectDevice_MouseLeave(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Checked in this order: an unreachable card is disabled; a card whose IP matches
        /// ConnectedDeviceModel.DeviceIPAddress shows "Selected" on a green panel; any other card
        /// shows "Select Me" with a transparent panel.
        /// </summary>
        internal void updateButtonStates()
        {
            if (!isReachable) { disableSelectMeButton();  }


            else if (ConnectedDeviceModel.DeviceIPAddress == DeviceIP)
            {
                btn_selectDevice.Enabled = true; btn_selectDevice.Text = "Selected";
                panel_inSearchDevicesUserControlElement.BackColor = Color.FromArgb(63, 120, 80);
            }
            else
            {
                btn_selectDevice.Enabled = true; btn_selectDevice.Text = "Select Me"; btn_selectDevice.BackColor = Color.FromArgb(63, 120, 80);
                panel_inSearchDevicesUserControlElement.BackColor = Color.Transparent;
            }

        }

        private void disableSelectMeButton()
        {
            btn_selectDevice.Text = "Can't Select Me!";
            btn_selectDevice.Enabled = false;
            btn_selectDevice.BackColor = Color.DarkGray;

        }
    }
}
