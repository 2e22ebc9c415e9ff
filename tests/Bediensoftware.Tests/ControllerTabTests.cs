/*
 * Drives the Controller tab against a simulated controller and checks both sides: what the device
 * holds after each action, and what the tab shows or has queued. Each test first writes the device
 * state it starts from with Execute. It then opens the tab through OpenControllerTab, so the form
 * starts already bound to that device. Values typed or written are derived from the ParameterBoxes
 * index, so a value that reaches the wrong parameter fails. Tests that make modsrc, pcf or
 * acmeasure invalid or switched off write the usual value back at their end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BediensoftwareUI.AdvancedModeCategory.ControllerView;
using ControllerStandIn;
using Xunit;

namespace Bediensoftware.Tests
{
    /// <summary>The Controller tab of the selected device, against the controller stand-in.</summary>
    public class ControllerTabTests
    {
        /// <summary>
        /// Each entry is "device parameter:text box field". Split(':')[0] gives the name used with
        /// Execute and the device indexer, and Split(':')[1] gives the tab's field. With eleven
        /// entries the index-based values run 11 to 21 here and 31 to 41 in the retrieve test.
        /// </summary>
        private static readonly string[] ParameterBoxes =
        {
            "sr:textBox_SlewRate", "setlpon:textBox_SetLowPass4", "setlpf:textBox_SetFrequencyLowPass4", "kp:textBox_P", "ki:textBox_I",
            "kd:textBox_D", "notchon:textBox_SetNotchOn", "notchb:textBox_SetNotchBandWith", "notchf:textBox_SetNotchFrequency",
            "poslpon:textBox_SetPosLPon", "poslpf:textBox_SetFrequencyPosLP",
        };

        [Fact]
        public void Transmit_SendsTypedParametersSwitchesRecorderSetupAndSetpoint()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                // The device starts opposite to what is expected afterwards: ctrlmode 1 must end
                // as 0, cl 0 as 1 and modsrc 0 as 2. A transmit that sent nothing would therefore
                // fail.
                device.Execute("ctrlmode,1");
                device.Execute("cl,0");
                device.Execute("modsrc,0");
                ControllerTabUserControlElement tab = OpenControllerTab(device);
                for (int i = 0; i < ParameterBoxes.Length; i++)
                {
                    // Box i gets i + 11: sr (i = 0) gets 11 and poslpf (i = 10) gets 21.
                    Box(tab, ParameterBoxes[i].Split(':')[1]).Text = (i + 11).ToString();
                }
                Box(tab, "textBox_pcf_s").Text = "1";
                Box(tab, "textBox_pcf_v").Text = "0.5";
                Box(tab, "textBox_pcf_a").Text = "0.2";
                // One click moves CL from 0 to 1, and two clicks move MODSRC through 0, 1, 2. That
                // is why cl is expected as 1 and modsrc as 2.
                Ui.Click(Ui.Field<PictureBox>(tab, "picBox_SwitchCL"));
                Ui.Click(Ui.Field<PictureBox>(tab, "picBox_SwitchMODSRC"));
                Ui.Click(Ui.Field<PictureBox>(tab, "picBox_SwitchMODSRC"));
                Box(tab, "textBox_set").Text = "12";

                Ui.Click(Ui.Field<Button>(tab, "btn_advancedRun"));

                for (int i = 0; i < ParameterBoxes.Length; i++)
                {
                    Assert.Equal((i + 11).ToString(), device[ParameterBoxes[i].Split(':')[0]]);
                }
                // The three pcf boxes arrive as one comma-separated value in s, v, a order.
                Assert.Equal("1,0.5,0.2", device["pcf"]);
                Assert.Equal("1", device["cl"]);
                Assert.Equal("2", device["modsrc"]);
                Assert.Equal("0", device["ctrlmode"]);
                Assert.Equal("12", device["set"]);
                // Transmit also sets up the recorder: recast 1, recstr 4, reclen 512, channel 0
                // source 1 and channel 1 source 0.
                Assert.Equal(new[] { "1", "4", "512", "1", "0" }, new[] { device["recast"], device["recstr"], device["reclen"], device["recsrc,0"], device["recsrc,1"] });
                Assert.StartsWith("Get Current Measurement ", Ui.Field<Button>(tab, "btn_getMeas").Text);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void Switches_CycleClBetweenTwoAndModsrcThroughFourStates()
        {
            Ui.Run(() =>
            {
                ControllerTabUserControlElement tab = OpenControllerTab(Ui.Device1);
                PictureBox cl = Ui.Field<PictureBox>(tab, "picBox_SwitchCL"), modsrc = Ui.Field<PictureBox>(tab, "picBox_SwitchMODSRC");
                List<Image> clStates = Ui.Field<List<Image>>(tab, "switchCL_States"), modsrcStates = Ui.Field<List<Image>>(tab, "switchMODSRC_States");
                Dictionary<string, string> queued = Ui.Field<Dictionary<string, string>>(tab, "CommandsKeyValue");

                // CL has two images and wraps after 1, so three clicks give 1, 0, 1, while MODSRC
                // wraps from 3 to 0 on its fourth click. Assert.Same demands the very image object
                // of the state list, and the queued value must be that state index.
                foreach (int expected in new[] { 1, 0, 1 })
                {
                    Ui.Click(cl);
                    Assert.Same(clStates[expected], cl.Image);
                    Assert.Equal(expected.ToString(), queued["cl"]);
                }
                foreach (int expected in new[] { 1, 2, 3, 0 })
                {
                    Ui.Click(modsrc);
                    Assert.Same(modsrcStates[expected], modsrc.Image);
                    Assert.Equal(expected.ToString(), queued["modsrc"]);
                }
            });
        }

        [Fact]
        public void EnterInTheSetpointBoxes_TransmitsOnlyAFullCommand()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                // setst starts as 0,0 so the refused entry below can be seen to leave it
                // unchanged.
                device.Execute("setst,0,0");
                ControllerTabUserControlElement tab = OpenControllerTab(device);

                Box(tab, "textBox_set").Text = "7";
                Ui.PressKey(Box(tab, "textBox_set"), Keys.Return);
                Assert.Equal("7", device["set"]);

                Ui.Click(Box(tab, "txtBox_setst"));
                Box(tab, "txtBox_setst").Text = "9";
                // "9" lacks the jump duration, so it is refused with the message and not sent;
                // "9,0.01" below is sent as written.
                Ui.PressKey(Box(tab, "txtBox_setst"), Keys.Return);
                Assert.Equal(new[] { "Please enter the full command: \nExample: <set point>,<jump duration in seconds>" }, Ui.Messages);
                Assert.Equal("0,0", device["setst"]);

                Box(tab, "txtBox_setst").Text = "9,0.01";
                Ui.PressKey(Box(tab, "txtBox_setst"), Keys.Return);
                Assert.Equal("9,0.01", device["setst"]);
            });
        }

        [Fact]
        public void GetCurrentMeasurement_ShowsThePositionWithTheUnitOfTheLoopState()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                device.Execute("set,20");
                ControllerTabUserControlElement tab = OpenControllerTab(device);
                Button measure = Ui.Field<Button>(tab, "btn_getMeas");
                // The wait lets the simulated position reach the setpoint 20, since the reading is
                // compared exactly.
                Thread.Sleep(600);

                // The unit follows the loop state at the moment of the click: cl 1 gives µm and cl
                // 0 gives V, for the same 20.
                device.Execute("cl,1");
                Ui.Click(measure);
                Assert.Equal("Get Current Measurement 20µm", measure.Text);

                device.Execute("cl,0");
                Ui.Click(measure);
                Assert.Equal("Get Current Measurement 20V", measure.Text);
            });
        }

        [Fact]
        public void RetrieveDeviceParameters_ShowsTheDeviceValues_AndLeavesNothingQueued()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                // Device parameter i gets i + 31 (31 to 41), apart from the 11 to 21 of the
                // transmit test.
                for (int i = 0; i < ParameterBoxes.Length; i++)
                {
                    device.Execute(ParameterBoxes[i].Split(':')[0] + "," + (i + 31));
                }
                device.Execute("pcf,2,0.3,0.1");
                device.Execute("modsrc,3");
                device.Execute("cl,1");
                ControllerTabUserControlElement tab = OpenControllerTab(device);

                Ui.Click(Ui.Field<Button>(tab, "btn_RetrieveDeviceParams"));

                for (int i = 0; i < ParameterBoxes.Length; i++)
                {
                    Assert.Equal((i + 31).ToString(), Box(tab, ParameterBoxes[i].Split(':')[1]).Text);
                }
                Assert.Equal(new[] { "2", "0.3", "0.1" }, new[] { Box(tab, "textBox_pcf_s").Text, Box(tab, "textBox_pcf_v").Text, Box(tab, "textBox_pcf_a").Text });
                Assert.Same(Ui.Field<List<Image>>(tab, "switchMODSRC_States")[3], Ui.Field<PictureBox>(tab, "picBox_SwitchMODSRC").Image);
                Assert.Same(Ui.Field<List<Image>>(tab, "switchCL_States")[1], Ui.Field<PictureBox>(tab, "picBox_SwitchCL").Image);

                // After retrieving, the kp box shows 34 while the device's kp is changed to 0.9.
                // Had retrieving queued the shown values, the transmit would overwrite 0.9 with
                // 34.
                device.Execute("kp,0.9");
                Ui.Click(Ui.Field<Button>(tab, "btn_advancedRun"));
                Assert.Equal("0.9", device["kp"]);

                // 7 lies outside the four modsrc states 0 to 3. Retrieving it must give exactly
                // one message and leave nothing queued.
                device.Execute("modsrc,7");
                Ui.Click(Ui.Field<Button>(tab, "btn_RetrieveDeviceParams"));
                Assert.Single(Ui.Messages);
                Assert.Empty(Ui.Field<Dictionary<string, string>>(tab, "CommandsKeyValue"));
                device.Execute("modsrc,0");
            });
        }

        [Fact]
        public void ExportParameters_WritesEveryParameterTheDeviceReported()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                device.Execute("kp,0.4");
                device.Execute("pcf,3,0.6,0.7");
                device.Execute("cl,1");
                ControllerTabUserControlElement tab = OpenControllerTab(device);
                string file = Path.GetFullPath("parameters.txt");
                Ui.AnswerFileDialog(file);

                Ui.Click(Ui.Field<Button>(tab, "btn_ExportParams"));

                string[] lines = File.ReadAllLines(file);
                // 32 lines are expected, each written as "[name, value]"; only some are checked
                // below.
                Assert.Equal(32, lines.Length);
                // For these names the expected value is what the device holds, so their defaults
                // need not be known.
                foreach (string name in new[] { "sr", "setlpon", "setlpf", "ki", "kd", "notchf", "notchb", "notchon", "poslpon", "poslpf", "modsrc" })
                {
                    Assert.Contains("[" + name + ", " + device[name] + "]", lines);
                }
                Assert.Contains("[kp, 0.4]", lines);
                Assert.Contains("[cl, 1]", lines);
                // The device's "3,0.6,0.7" is exported as three entries, pcf_s, pcf_v and pcf_a.
                Assert.Contains("[pcf_s, 3]", lines);
                Assert.Contains("[pcf_v, 0.6]", lines);
                Assert.Contains("[pcf_a, 0.7]", lines);

                // A short pcf reply is shown as a message; nothing is exported.
                device.Execute("pcf,3");
                Ui.Click(Ui.Field<Button>(tab, "btn_ExportParams"));
                Assert.Single(Ui.Messages);
                device.Execute("pcf,0,0,0");
            });
        }

        [Fact]
        public void WithoutMeasurement_TabsHideTheirDeviceButtons_AndTransmitRecordsTheOpenLoop()
        {
            Ui.Run(() =>
            {
                // Device2 runs with acmeasure 0; the finally block sets it back to 1 even when an
                // assertion fails.
                SimulatedController device = Ui.Device2;
                device.Execute("acmeasure,0");
                try
                {
                    Ui.SaveSelected(device);
                    Form1 form = Ui.Start();
                    ControllerTabUserControlElement tab = Ui.ShowTab<ControllerTabUserControlElement>(form, "tabPage_controller");
                    Assert.False(Ui.Field<Button>(tab, "btn_getMeas").Visible);
                    Assert.True(Ui.Field<Button>(tab, "btn_advancedRun").Visible);

                    Ui.Click(Ui.Field<Button>(tab, "btn_advancedRun"));
                    // With measurement off, recorder channel 1 source becomes 2 instead of 0, and
                    // the CL switch shows state 0.
                    Assert.Equal("2", device["recsrc,1"]);
                    Assert.Same(Ui.Field<List<Image>>(tab, "switchCL_States")[0], Ui.Field<PictureBox>(tab, "picBox_SwitchCL").Image);

                    DeviceOutputTabUserControlElement output = Ui.ShowTab<DeviceOutputTabUserControlElement>(form, "tabPage_deviceOutput");
                    // All four device buttons of the Device Output tab are hidden for such a
                    // device as well.
                    foreach (string button in new[] { "btn_dataRecorder", "btn_getResonance", "btn_export_pdf", "btn_extractSetPoints" })
                    {
                        Assert.False(Ui.Field<Button>(output, button).Visible);
                    }
                }
                finally
                {
                    device.Execute("acmeasure,1");
                }
            });
        }

        /// <summary>
        /// The device is saved as selected before Start, because the form restores the saved device
        /// when it starts.
        /// </summary>
        private static ControllerTabUserControlElement OpenControllerTab(SimulatedController device)
        {
            Ui.SaveSelected(device);
            return Ui.ShowTab<ControllerTabUserControlElement>(Ui.Start(), "tabPage_controller");
        }

        private static TextBox Box(ControllerTabUserControlElement tab, string name)
        {
            return Ui.Field<TextBox>(tab, name);
        }
    }
}
