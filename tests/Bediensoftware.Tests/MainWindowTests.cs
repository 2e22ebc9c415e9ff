using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Bediensoftware.Models.Connection.UDP_SC;
using Bediensoftware.Models.Device;
using BediensoftwareUI.AdvancedModeCategory.ControllerView;
using Xunit;

namespace Bediensoftware.Tests
{
    /// <summary>Start, search devices and select a device, through Form1 and its cards.</summary>
    public class MainWindowTests
    {
        [Fact]
        public void Start_CreatesIPConfig_AndOpensNoDeviceTabWhileNoDeviceIsKnown()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();

                Assert.True(form.Visible);
                // Start leaves IPConfig.ini with both values empty, and with no device known both
                // tab pages stay empty.
                Assert.Equal("latest connected IP address: \nlatest connected MAC address: ", File.ReadAllText("IPConfig.ini"));
                Assert.Empty(Ui.Field<TabPage>(form, "tabPage_controller").Controls);
                Assert.Empty(Ui.Field<TabPage>(form, "tabPage_deviceOutput").Controls);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void Start_RestoresTheSavedDevice_OnlyWithAPlainHexMac()
        {
            Ui.Run(() =>
            {
                // A MAC written with colons is not restored, and the device address stays empty.
                File.WriteAllText("IPConfig.ini", "latest connected IP address: 127.0.0.22\nlatest connected MAC address: 00:00:00:00:00:00");
                Ui.Start().Dispose();
                Assert.Equal("", ConnectedDeviceModel.DeviceIPAddress);

                Ui.SaveSelected(Ui.Device1);
                Form1 form = Ui.Start();

                // Once Device1 is saved, its address is restored with a MAC of twelve hex digits
                // without separators. Each tab page then holds exactly one control of its tab
                // type.
                Assert.Equal("127.0.0.22", ConnectedDeviceModel.DeviceIPAddress);
                Assert.Equal("000000000000", ConnectedDeviceModel.DeviceMACAddress);
                Assert.IsType<ControllerTabUserControlElement>(Ui.Field<TabPage>(form, "tabPage_controller").Controls.Cast<Control>().Single());
                Assert.IsType<DeviceOutputTabUserControlElement>(Ui.Field<TabPage>(form, "tabPage_deviceOutput").Controls.Cast<Control>().Single());
            });
        }

        [Fact]
        public void Search_ShowsOneCardPerController()
        {
            Ui.Run(() =>
            {
                List<SearchDevicesUserControlElement> cards = Search(Ui.Start());

                Assert.Equal(new[] { "IP: 127.0.0.22", "IP: 127.0.0.23" }, cards.Select(c => Label(c, "label_IP")));
                Assert.All(cards, c => Assert.Equal("MAC: 000000000000", Label(c, "label_deviceMAC")));
                Assert.Equal(new[] { "Actuator: SimActuator 1", "Actuator: SimActuator 2" }, cards.Select(c => Label(c, "label_actuatorName")));
                Assert.Equal(new[] { "Device: SimController1", "Device: SimController2" }, cards.Select(c => Label(c, "label_deviceName")));
                Assert.All(cards, c => Assert.Equal("Select Me", SelectButton(c).Text));
                // A responder whose ARP lookup failed has no MAC.
                Assert.Equal("127.0.0.29 ", new Conn { ipAddr = IPAddress.Parse("127.0.0.29") }.ToString());
            });
        }

        [Fact]
        public void Card_OfAnAddressWhereNoControllerListens_CannotBeSelected()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                SearchDevicesUserControlElement card = new SearchDevicesUserControlElement("127.0.0.29", "0A0B0C0D0E0F");
                Ui.Field<FlowLayoutPanel>(form, "flowLayoutPanel_devices").Controls.Add(card);
                Ui.Pump(100);

                Assert.Equal("Can't Select Me!", SelectButton(card).Text);
                Assert.False(SelectButton(card).Enabled);
            });
        }

        [Fact]
        public void Select_MarksTheCard_SavesIt_OpensItsTabs_AndIsRestoredAtTheNextStart()
        {
            Ui.Run(() =>
            {
                // Different kp values show which device the controller tab talks to: reading 0.25
                // means the second card's device.
                Ui.Device1.Execute("kp,0.75");
                Ui.Device2.Execute("kp,0.25");
                Form1 form = Ui.Start();
                List<SearchDevicesUserControlElement> cards = Search(form);

                Ui.Click(SelectButton(cards[1]));

                Assert.Equal("Select Me", SelectButton(cards[0]).Text);
                Assert.Equal("Selected", SelectButton(cards[1]).Text);
                // Selecting writes the second card's address and MAC to IPConfig.ini, while the
                // first card keeps "Select Me".
                Assert.Equal("latest connected IP address: 127.0.0.23\nlatest connected MAC address: 000000000000", File.ReadAllText("IPConfig.ini"));
                ControllerTabUserControlElement tab = Ui.ShowTab<ControllerTabUserControlElement>(form, "tabPage_controller");
                Ui.Click(Ui.Field<Button>(tab, "btn_RetrieveDeviceParams"));
                Assert.Equal("0.25", Ui.Field<TextBox>(tab, "textBox_P").Text);
                Ui.ShowTab<DeviceOutputTabUserControlElement>(form, "tabPage_deviceOutput");

                // With the form disposed and the connected-device model reset, the address after
                // the next Start can only come from IPConfig.ini.
                form.Dispose();
                ConnectedDeviceModel.Reset();
                Ui.Start();
                Assert.Equal("127.0.0.23", ConnectedDeviceModel.DeviceIPAddress);
                Assert.Empty(Ui.Messages);
            });
        }

        /// <summary>Presses Search once; every controller's reply arrives within the reply window.</summary>
        private static List<SearchDevicesUserControlElement> Search(Form1 form)
        {
            FlowLayoutPanel cards = Ui.Field<FlowLayoutPanel>(form, "flowLayoutPanel_devices");
            Ui.Click(Ui.Field<Button>(form, "btn_searchDevices"));
            Ui.Pump(100);
            return cards.Controls.Cast<SearchDevicesUserControlElement>().OrderBy(c => c.DeviceIP).ToList();
        }

        private static string Label(SearchDevicesUserControlElement card, string name)
        {
            return Ui.Field<Label>(card, name).Text;
        }

        private static Button SelectButton(SearchDevicesUserControlElement card)
        {
            return Ui.Field<Button>(card, "btn_selectDevice");
        }
    }
}
