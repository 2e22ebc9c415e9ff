using System;
using System.Linq;
using System.Windows.Forms;
using DomainLayer.Models.Device;
using Bediensoftware.Models.Connection.UDP_SC;
using Bediensoftware.Models.Device;
using BediensoftwareUI.AdvancedModeCategory.ControllerView;

namespace Bediensoftware
{
    /// <summary>
    /// Hauptfenster: sucht die Controller im Netz, zeigt je Gerät eine Karte und öffnet für das
    /// gewählte Gerät die Reiter Controller und Device Output.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Legt IPConfig.ini an oder liest das zuletzt gewählte Gerät daraus.
            IPConfigurator.init_IPconfigsFile();
            // Die Reiter fragen beim Laden das Gerät ab, also erst wenn eines bekannt ist.
            if (!String.IsNullOrEmpty(ConnectedDeviceModel.DeviceIPAddress))
            {
                showDeviceTabs();
            }
        }

        private void btn_searchDevices_Click(object sender, EventArgs e)
        {
            UDPMasterSingleton.Instance.deviceSearch();
            replaceControls(flowLayoutPanel_devices);
            foreach (Conn device in UDPMasterSingleton.Instance.ipMac)
            {
                // PhysicalAddress.ToString gives the twelve plain hex digits IPConfig.ini reads back.
                SearchDevicesUserControlElement card = new SearchDevicesUserControlElement(device.ipAddr.ToString(), device.pa?.ToString());
                card.On_btn_selectDevice_Click += card_On_btn_selectDevice_Click;
                flowLayoutPanel_devices.Controls.Add(card);
            }
        }

        private void card_On_btn_selectDevice_Click(object sender, EventArgs e)
        {
            foreach (SearchDevicesUserControlElement card in flowLayoutPanel_devices.Controls)
            {
                card.updateButtonStates();
            }
            showDeviceTabs();
        }

        /// <summary>
        /// Erzeugt beide Reiter neu, damit sie mit dem aktuell gewählten Gerät sprechen.
        /// </summary>
        private void showDeviceTabs()
        {
            replaceControls(tabPage_controller, new ControllerTabUserControlElement { Dock = DockStyle.Fill });
            replaceControls(tabPage_deviceOutput, new DeviceOutputTabUserControlElement { Dock = DockStyle.Fill });
        }

        private static void replaceControls(Control parent, params Control[] newControls)
        {
            foreach (Control old in parent.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            parent.Controls.AddRange(newControls);
        }
    }
}
