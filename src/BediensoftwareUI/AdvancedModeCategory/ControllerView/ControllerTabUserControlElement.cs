/*
 * Provides a WinForms panel for reading and writing controller parameters on a device reached over
 * TCP port 23 at ConnectedDeviceModel.DeviceIPAddress. Edits in the text boxes and clicks on the
 * two switch images queue name/value pairs in CommandsKeyValue. Transmit sends "ctrlmode,0",
 * configures the data recorder, then sends the queued pairs and the pending set/setst command.
 * Transmit then clears the queue and refreshes the measurement button. Retrieve and Export read
 * each parameter back into the boxes or into AllControllerParams. Every exchange opens its own
 * connection and sends a carriage-return terminated command; reads then strip the echoed name from
 * the reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Bediensoftware.Models.Connection.TCP_SC;
using Bediensoftware.Models.Device;
using System.Net;
using DomainLayer.Models.Device;

namespace BediensoftwareUI.AdvancedModeCategory.ControllerView
{
    /// <summary>
    /// All device I/O runs synchronously on the UI thread, so every fixed Thread.Sleep and socket
    /// wait blocks the control until it returns.
    /// </summary>
    public class ControllerTabUserControlElement : UserControl
    {

        /// <summary>
        /// Pending writes keyed by command name; each entry becomes "key,value\r" on Transmit, so
        /// repeated edits to one box overwrite rather than append. Cleared after Transmit and after
        /// Retrieve.
        /// </summary>
        Dictionary<string, string> CommandsKeyValue = new Dictionary<string, string>();
        /// <summary>
        /// Filled only while exporting and cleared right after, so it never outlives one export.
        /// </summary>
        Dictionary<string, string> AllControllerParams = new Dictionary<string, string>();

        OpenFileDialog ofd = new OpenFileDialog();
        /// <summary>
        /// Reused for every export, so the file name chosen last time stays in the dialog for the
        /// next export.
        /// </summary>
        SaveFileDialog sfd = new SaveFileDialog();

        /// <summary>
        /// Holds the last "set," or "setst," command built by whichever setpoint box changed last.
        /// It is not reset after sending, so each later Transmit sends it again.
        /// </summary>
        private string CommandToSend;

        bool Disconnected = false;
        /// <summary>
        /// Starts at 1 so the first click on the CL switch shows switchCL_States[1] and queues
        /// cl=1, moving away from the low image set at startup.
        /// </summary>
        int image_counterCL = 1;
        int image_counterMODSRC = 1;
        /// <summary>
        /// The list index of each image equals the device value it shows, which is how Retrieve
        /// maps a reply such as "2" straight to switchMODSRC_States[2].
        /// </summary>
        private Image img_switch_High, img_switch_Low, img_controller, img_state0_Node4, img_state1_Node4, img_state2_Node4, img_state3_Node4;
        List<Image> switchCL_States = new List<Image>();
        List<Image> switchMODSRC_States = new List<Image>();


        public ControllerTabUserControlElement()
        {
            
            InitializeComponent();
            // Must follow InitializeComponent, because the picture boxes it assigns images to are
            // created there.
            initController();
        }

        #region Initialize USER CONTROL

        /// <summary>
        /// Loads the resource images once and stores the same instances in the state lists, so
        /// IndexOf in the MODSRC click handler can find the shown image by reference.
        /// </summary>
        private void initController()
        {
            //initialize controller pictures
            img_controller      = BediensoftwareUI.Properties.Resources.controllerdiagram10;
            img_switch_High     = BediensoftwareUI.Properties.Resources.state_high;
            img_switch_Low      = BediensoftwareUI.Properties.Resources.state_low;
            img_state0_Node4    = BediensoftwareUI.Properties.Resources.state0_Node4;
            img_state1_Node4    = BediensoftwareUI.Properties.Resources.state1_Node4;
            img_state2_Node4    = BediensoftwareUI.Properties.Resources.state2_Node4;
            img_state3_Node4    = BediensoftwareUI.Properties.Resources.state3_Node4;

            //add states for switches
            switchMODSRC_States .Add(img_state0_Node4);
            // Insertion order defines the values 0 to 3 that the MODSRC click handler and Retrieve
            // rely on.
            switchMODSRC_States .Add(img_state1_Node4);
            switchMODSRC_States .Add(img_state2_Node4);
            switchMODSRC_States .Add(img_state3_Node4);

            // Index 0 is low and 1 is high, matching the cl values 0 and 1 read from the device.
            switchCL_States .Add(img_switch_Low);
            switchCL_States .Add(img_switch_High);

            //set inital images
            picBox_controller   .Image= img_controller;
            // The CL image starts low although the counter starts at 1, so the first click shows
            // high.
            picBox_SwitchCL     .Image = img_switch_Low;
            picBox_SwitchMODSRC .Image = img_state0_Node4;
           
        }

        private void picBox_SwitchCL_Click(object sender, EventArgs e)
        {
            // Keeps the counter bounded; 100 is even, so resetting to 0 keeps the alternation,
            // e.g. 99 shows high (99 % 2 = 1) and the next click shows low (0 % 2 = 0).
            if (image_counterCL >= 100)
            {
                image_counterCL = 0;
            }
            picBox_SwitchCL .Image = switchCL_States[image_counterCL % 2];

            // Queues the value of the image just shown, "1" for high or "0" for low, replacing any
            // earlier cl entry.
            CommandsKeyValue["cl"] = ((image_counterCL % 2).ToString());
            image_counterCL++;

        }

        private void picBox_SwitchMODSRC_Click(object sender, EventArgs e)
        {

            // Finds the current state by image reference; an image not in the list gives -1, which
            // the +1 below turns into state 0.
            int found_index = (switchMODSRC_States.IndexOf(picBox_SwitchMODSRC.Image));

            // Wraps after the last state: index 3 becomes -1 and then 0, so clicks cycle 0, 1, 2,
            // 3, 0.
            if (found_index >= 3)
            {
                found_index = -1;
            }
            picBox_SwitchMODSRC.Image = switchMODSRC_States[found_index + 1];            
            // Queues the index of the new image, e.g. "2" after moving from state 1.
            CommandsKeyValue["modsrc"] = switchMODSRC_States.IndexOf(picBox_SwitchMODSRC.Image).ToString();
        }

        #endregion

        #region MAIN GET-SET Commands

        private void btn_advancedRun_Click(object sender, EventArgs e)
        {
            // Sent on its own connection before the recorder setup and the queued parameters.
            NV200_sendTCPCommand("ctrlmode,0");// always set controller mode on remote access 0

            // The recorder is configured before the new parameters are sent.
            initDataRecorder();

            // Exceptions are swallowed here, and the send methods show their own messages, so the
            // queue is still cleared and the measurement still refreshed.
            try
            {
                if (CommandsKeyValue.Count > 0)
                {
                    NV200_sendTCPCommand(CommandsKeyValue);
                }
                if (!String.IsNullOrEmpty(this.CommandToSend))
                {
                    NV200_sendTCPCommand(CommandToSend);
                }

            }
            catch
            {

            }
            // Cleared whatever the outcome, so each queued edit is sent at most once.
            CommandsKeyValue.Clear();
            // Called with null arguments; the handler uses neither.
            btn_getMeas_Click(null, null);
        }

        /// <summary>
        /// Both branches send the same recorder sequence except the value given to "recsrc,1". The
        /// acmeasure "0" branch also shows the CL switch as state 0. A failed read returns "" and
        /// takes the else branch.
        /// </summary>
        private void initDataRecorder()
        {
            //When pressing Run record 2 source and Update open loop checkbox ( show state of close loop in the user control image)
            //record (CL + arb + spi )
            // The reply "acmeasure,0" is compared without its echo, as in the Load handler.
            if (NV200_getParamTCPCommand("acmeasure") == "0")
            {
                
                NV200_sendTCPCommand("recast,1");
                NV200_sendTCPCommand("recstr,4");
                NV200_sendTCPCommand("reclen,512");
                NV200_sendTCPCommand("recsrc,0,1");
                NV200_sendTCPCommand("recsrc,1,2");
                // Only the image changes; image_counterCL is not touched, so the next CL click
                // still takes its state from the counter.
                picBox_SwitchCL.Image = switchCL_States[0];
            }
            else
            {
                NV200_sendTCPCommand("recast,1");
                NV200_sendTCPCommand("recstr,4");
                NV200_sendTCPCommand("reclen,512");
                NV200_sendTCPCommand("recsrc,0,1");
                NV200_sendTCPCommand("recsrc,1,0");
            }
            // Pauses the UI thread 100 ms after the recorder setup before any parameter is sent.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Sends one command and returns the raw reply with its echo and line terminators intact,
        /// or "" after showing the error message.
        /// </summary>
        private string NV200_checkACmeasureTCPCommand(string fullCommandValue)
        {
            String responseData = "";
            try
            {
                // IPAddress.Parse throws on a null or malformed address, which lands in the catch.
                TCPMaster master = new TCPMaster(System.Net.IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23);
                if (master != null)
                {
                    master.Client();
                    // The 30 ms waits come before the send and between the send and the read of at
                    // most 1024 bytes.
                    System.Threading.Thread.Sleep(30);
                    master.Send(fullCommandValue + "\r");
                    System.Threading.Thread.Sleep(30);
                    responseData = master.Receive(1024);
                    master.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return responseData;
        }

        /// <summary>
        /// Fire-and-forget write: opens a connection, sends one command with "\r", waits 10 ms
        /// before and 20 ms after, and reads no reply.
        /// </summary>
        private void NV200_sendTCPCommand(string fullCommandValue)
        {
            try
            {
                TCPMaster master = new TCPMaster(System.Net.IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23);
                if (master != null)
                {
                    master.Client();
                    System.Threading.Thread.Sleep(10);
                    master.Send(fullCommandValue + "\r");
                    System.Threading.Thread.Sleep(20);
                    master.Close();
                }
            }
            catch (ArgumentNullException ane)
            {
                // A null DeviceIPAddress reaches here through IPAddress.Parse.
                MessageBox.Show(ane.Message);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error with ethernet connection" + ex.Message);
            }
        }

        /// <summary>
        /// Sends every pair over one shared connection, e.g. kp="5" goes out as "kp,5\r", with 10
        /// ms before and 20 ms after each send. An exception ends the loop and shows a message, so
        /// later pairs are not sent.
        /// </summary>
        private void NV200_sendTCPCommand(Dictionary<string, string> fullcommands)
        {
            try
            {
                TCPMaster master = new TCPMaster(IPAddress.Parse(ConnectedDeviceModel .DeviceIPAddress), 23);
                if (master != null)
                {
                    master.Client();
                    foreach (KeyValuePair<string, string> item in fullcommands)
                    {
                        System.Threading.Thread.Sleep(10);
                        master.Send(item.Key + "," + item.Value + "\r");
                        System.Threading.Thread.Sleep(20);
                    }
                    master.Close();
                }
            }
            catch (ArgumentNullException ane)
            {
                MessageBox.Show("Device is not accesible " + ane.Message);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads one parameter: sends its name, reads up to 1024 bytes and strips the reply down to
        /// the value. Returns "" when the connection fails, after showing the error.
        /// </summary>
        private string NV200_getParamTCPCommand(string fullcommand)
        {
            string responseData = "";
            try
            {

                TCPMaster master = new TCPMaster(System.Net.IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23);
                if (master != null)
                {
                    master.Client();
                    System.Threading.Thread.Sleep(30);
                    master.Send(fullcommand + "\r");
                    System.Threading.Thread.Sleep(30);
                    responseData = master.Receive(1024);
                    master.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            //remove char(s) found in the input command string( CommandData<--"cl,1")
            Char[] toBeRemoved = { '\r', '\n', '\0' };
            // Example: reply "kp,12.5\r\n" trims to "kp,12.5", then removing "kp," gives "12.5".
            // Replace removes every occurrence of "name," and every space, not only a leading one.
            // A multi-part reply such as "pcf,1,2,3" becomes "1,2,3".
            responseData = responseData.TrimEnd(toBeRemoved).Replace((fullcommand + ","), "").Replace(" ", "");

            return responseData;
        }


        #endregion

        #region UI ELEMENT EVENTS

        /// <summary>
        /// Clearing the other box fires its TextChanged when it held text. That rewrites
        /// CommandToSend to an empty "set," command until this box is edited.
        /// </summary>
        private void txtBox_setst_Click(object sender, EventArgs e)
        {
            this.textBox_set.Clear();
        }

        private void textBox_set_Click(object sender, EventArgs e)
        {
            // Clearing a non-empty setst box likewise leaves CommandToSend as "setst," and shows
            // the pcf boxes until this box is edited.
            this.txtBox_setst.Clear();
        }

        private void txtBox_setst_TextChanged(object sender, EventArgs e)
        {
            // Example: typing "10,2" gives "setst,10,2". Each keystroke rebuilds the command, and
            // the last setpoint box changed decides which command Transmit sends.
            this.CommandToSend = "setst," + this.txtBox_setst.Text;
            // Only visibility changes here; the pcf entry still takes its values from all three
            // boxes whether they are shown or not.
            this.textBox_pcf_a.Visible = true;
            this.textBox_pcf_v.Visible = true;
        }

        private void textBox_set_TextChanged(object sender, EventArgs e)
        {
            // Example: typing "27" gives "set,27", and hiding the pcf_a and pcf_v boxes marks the
            // plain setpoint mode.
            this.CommandToSend = "set," + this.textBox_set.Text;
            this.textBox_pcf_a.Visible = false;
            this.textBox_pcf_v.Visible = false;
        }

        private void textBox_SlewRate_TextChanged(object sender, EventArgs e)
        {
            // Add-or-overwrite keeps one "sr" entry, so typing "125" fires three times and only
            // "125" remains. The other single-value handlers follow the same pattern with their
            // own key.
            if (CommandsKeyValue.ContainsKey("sr"))
            {
                CommandsKeyValue["sr"] = textBox_SlewRate.Text;
            }
            else
            {
                CommandsKeyValue.Add("sr", textBox_SlewRate.Text);
            }
        }

        private void textBox_SetLowPass4_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("setlpon"))
            {
                CommandsKeyValue["setlpon"] = textBox_SetLowPass4.Text;
            }
            else
            {
                CommandsKeyValue.Add("setlpon", textBox_SetLowPass4.Text);
            }
        }

        private void textBox_SetFrequencyLowPass4_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("setlpf"))
            {
                CommandsKeyValue["setlpf"] = textBox_SetFrequencyLowPass4.Text;
            }
            else
            {
                CommandsKeyValue.Add("setlpf", textBox_SetFrequencyLowPass4.Text);
            }
        }

        private void textBox_pcf_s_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("pcf"))
            {
                // The entry always joins all three boxes, so editing any one resends the full
                // triple. For example s="1", v="0.5" and an empty a give "1,0.5,", sent as
                // "pcf,1,0.5,".
                CommandsKeyValue["pcf"] = textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text;
            }
            else
            {
                CommandsKeyValue.Add("pcf", textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text);
            }
        }

        private void textBox_pcf_v_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("pcf"))
            {
                // Same triple as the pcf_s handler, so the boxes can change in any order and the
                // entry stays current.
                CommandsKeyValue["pcf"] = textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text;
            }
            else
            {
                CommandsKeyValue.Add("pcf", textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text);
            }
        }

        private void textBox_pcf_a_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("pcf"))
            {
                // Same triple again; when Retrieve fills the three boxes in turn, this last
                // handler leaves the complete value queued.
                CommandsKeyValue["pcf"] = textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text;
            }
            else
            {
                CommandsKeyValue.Add("pcf", textBox_pcf_s.Text + "," + textBox_pcf_v.Text + "," + textBox_pcf_a.Text);
            }
        }

        private void textBox_P_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("kp"))
            {
                CommandsKeyValue["kp"] = textBox_P.Text;
            }
            else
            {
                CommandsKeyValue.Add("kp", textBox_P.Text);
            }
        }
        private void textBox_I_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("ki"))
            {
                CommandsKeyValue["ki"] = textBox_I.Text;
            }
            else
            {
                CommandsKeyValue.Add("ki", textBox_I.Text);
            }
        }

        private void textBox_D_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("kd"))
            {
                CommandsKeyValue["kd"] = textBox_D.Text;
            }
            else
            {
                CommandsKeyValue.Add("kd", textBox_D.Text);
            }
        }

        private void textBox_SetNotchOn_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("notchon"))
            {
                CommandsKeyValue["notchon"] = textBox_SetNotchOn.Text;
            }
            else
            {
                CommandsKeyValue.Add("notchon", textBox_SetNotchOn.Text);
            }
        }

        private void textBox_SetNotchBandWith_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("notchb"))
            {
                CommandsKeyValue["notchb"] = textBox_SetNotchBandWith.Text;
            }
            else
            {
                CommandsKeyValue.Add("notchb", textBox_SetNotchBandWith.Text);
            }
        }

        private void textBox_SetNotchFrequency_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("notchf"))
            {
                CommandsKeyValue["notchf"] = textBox_SetNotchFrequency.Text;
            }
            else
            {
                CommandsKeyValue.Add("notchf", textBox_SetNotchFrequency.Text);
            }
        }

        private void textBox_SetFrequencyPosLP_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("poslpf"))
            {
                CommandsKeyValue["poslpf"] = textBox_SetFrequencyPosLP.Text;
            }
            else
            {
                CommandsKeyValue.Add("poslpf", textBox_SetFrequencyPosLP.Text);
            }

        }

        private void textBox_SetPosLPon_TextChanged(object sender, EventArgs e)
        {
            if (CommandsKeyValue.ContainsKey("poslpon"))
            {
                CommandsKeyValue["poslpon"] = textBox_SetPosLPon.Text;
            }
            else
            {
                CommandsKeyValue.Add("poslpon", textBox_SetPosLPon.Text);
            }

        }

        private void btn_getMeas_Click(object sender, EventArgs e)
        {
            // Four separate reads, each on its own connection, run before the label is built.
            string meas=NV200_getParamTCPCommand("meas");
            string cl=NV200_getParamTCPCommand("cl");
            string unitcl=NV200_getParamTCPCommand("unitcl");
            string unitol=NV200_getParamTCPCommand("unitol");
            string mainLabelText= "Get Current Measurement ";
            // The unit follows the loop mode: cl "1" appends unitcl, "0" appends unitol, and any
            // other reply shows the bare value. A failed read returns "", so it shows no unit.
            if (cl == "1")
            {
                  btn_getMeas.Text = mainLabelText +meas+ unitcl;
            }
            else if(cl=="0")
            {
                btn_getMeas.Text = mainLabelText + meas + unitol;
            }
            else
            {
                btn_getMeas.Text = mainLabelText + meas;
            }
        }

        //BIDirectional command -> read from the controller the current params and show them on GUI 
        private void btn_RetrieveDeviceParams_Click(object sender, EventArgs e)
        {
            // Setting each box's Text fires its TextChanged handler and queues the value just
            // read; the Clear after the catch removes those entries again.
            try
            {
            
                 //Controller
                textBox_SlewRate                        .Text = NV200_getParamTCPCommand("sr" );
                textBox_SetLowPass4                     .Text = NV200_getParamTCPCommand("setlpon");
                textBox_SetFrequencyLowPass4            .Text = NV200_getParamTCPCommand("setlpf");

                textBox_P                               .Text = NV200_getParamTCPCommand("kp");
                textBox_I                               .Text = NV200_getParamTCPCommand("ki");
                textBox_D                               .Text = NV200_getParamTCPCommand("kd");

                textBox_SetNotchFrequency               .Text = NV200_getParamTCPCommand("notchf");
                textBox_SetNotchBandWith                .Text = NV200_getParamTCPCommand("notchb");
                textBox_SetNotchOn                      .Text = NV200_getParamTCPCommand("notchon");

                textBox_SetPosLPon                      .Text = NV200_getParamTCPCommand("poslpon");
                textBox_SetFrequencyPosLP               .Text = NV200_getParamTCPCommand("poslpf");


                // Reads pcf once and splits it across the three boxes; a reply with fewer than
                // three parts throws and jumps to the catch.
                retrieve_pcfValues();//textBox_pcf_s, textBox_pcf_v, textBox_pcf_a obtained from the same command



                //images
                picBox_SwitchMODSRC         .Image = switchMODSRC_States[Convert.ToInt32(NV200_getParamTCPCommand("modsrc"))];
                // Convert.ToInt32 throws on a non-numeric reply such as "". An index outside the
                // list (cl other than 0 or 1, modsrc above 3) throws too. Either way the boxes
                // already filled keep their read values.
                picBox_SwitchCL             .Image = switchCL_States    [Convert.ToInt32(NV200_getParamTCPCommand("cl"))];

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even after an error, so read-back values are not resent by Transmit. Any edits
            // queued before the Retrieve are dropped as well.
            CommandsKeyValue.Clear();
        }

        /// <summary>
        /// Example: reply "1,0.5,2" sets s=1, v=0.5 and a=2. An empty or short reply throws
        /// IndexOutOfRangeException to the caller.
        /// </summary>
        private void retrieve_pcfValues()
        {
            string resp = NV200_getParamTCPCommand("pcf");
            string[] strs = resp.Split(',');

            //pcf_s,pcf_v,pcf_a
            
            textBox_pcf_s.Text = strs[0];
            textBox_pcf_v.Text = strs[1];
            textBox_pcf_a.Text = strs[2];

        }

        private void allCommandsExport()
        {

            
            // Keys match the device command names; the indexer overwrites, so a repeated export
            // never fails on a duplicate key.
            AllControllerParams["sr"]          = NV200_getParamTCPCommand("sr");
            AllControllerParams["setlpon"]     = NV200_getParamTCPCommand("setlpon");
            AllControllerParams["setlpf"]      = NV200_getParamTCPCommand("setlpf");
            AllControllerParams["kp"]          = NV200_getParamTCPCommand("kp");
            AllControllerParams["ki"]          = NV200_getParamTCPCommand("ki");
            AllControllerParams["kd"]          = NV200_getParamTCPCommand("kd");
            AllControllerParams["notchf"]      = NV200_getParamTCPCommand("notchf");
            AllControllerParams["notchb"]      = NV200_getParamTCPCommand("notchb");
            AllControllerParams["notchon"]     = NV200_getParamTCPCommand("notchon");
            AllControllerParams["poslpon"]     = NV200_getParamTCPCommand("poslpon");
            AllControllerParams["poslpf"]      = NV200_getParamTCPCommand("poslpf");



            // This also writes the three pcf text boxes, so their handlers queue a "pcf" entry in
            // CommandsKeyValue; it is removed, so the next Transmit does not send the values read.
            retrieve_pcfValues();
            CommandsKeyValue.Remove("pcf");

            // Each value is the stripped reply, or "" if the read failed.
            AllControllerParams["modsrc"]      = NV200_getParamTCPCommand("modsrc");
            AllControllerParams["cl"]          = NV200_getParamTCPCommand("cl");


            // pcf is read from the device a second time for the file instead of being copied from
            // the text boxes, so the file holds the device's reply.
            string resp = NV200_getParamTCPCommand("pcf");
            string[] strs = resp.Split(',');

            // Throws IndexOutOfRangeException if the reply has fewer than three comma-separated
            // parts; the export handler catches it.
            AllControllerParams["pcf_s"]       = strs[0];
            AllControllerParams["pcf_v"]       = strs[1];
            AllControllerParams["pcf_a"]       = strs[2];


        }

        private void btn_ExportParams_Click(object sender, EventArgs e)
        {
            // A device that cannot be read, or a short pcf reply, is shown as a message and
            // nothing is exported.
            try
            {
                // The device is read before the dialog opens, so a cancelled dialog still costs
                // the full set of reads.
                allCommandsExport();
                sfd.Filter = "Text File|*.txt";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Writing only happens when the user confirms a file name in the dialog.
                    ControllerParamsExporter.save_ControllerParams(this.AllControllerParams,sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Cleared after success, cancel or error, so each export starts from an empty
            // dictionary.
            AllControllerParams.Clear();
        }

        #endregion

        #region KeyPressedHandlers
        private void txtBox_setst_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing space keeps typed setpoints free of spaces.
            if (e.KeyCode == Keys.Space)
                e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Return)
            {
                // A setst command needs a comma between its two values; without one Transmit is
                // not run and a hint is shown.
                if (txtBox_setst.Text.Contains(','))
                {
                    btn_advancedRun_Click(null, null);
                }
                else
                {
                    MessageBox.Show("Please enter the full command: \nExample: <set point>,<jump duration in seconds>");
                }
                
                // Suppressing Return keeps the newline out of the text box.
                e.SuppressKeyPress = true;
            }
            // Checked on every key press, so while Caps Lock is on, each key shows the message and
            // is swallowed.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                MessageBox.Show("CapsLock should be OFF");
                e.SuppressKeyPress = true;
            }
            return;
        }

        private void textBox_set_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Return)
            {
                // Unlike the setst box, Return always runs Transmit, with whatever set command is
                // pending.
                btn_advancedRun_Click(null, null);
                e.SuppressKeyPress = true;
            }
            // The same Caps Lock check as the setst box: each key press while it is on shows the
            // message and is dropped.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                MessageBox.Show("CapsLock should be OFF");
                e.SuppressKeyPress = true;
            }
            return;
        }

        private void ControllerTabUserControlElement_Load(object sender, EventArgs e)
        {

            // Runs when the control loads; a failed read returns "", so the button stays visible
            // when the device cannot be reached.
            if (NV200_getParamTCPCommand("acmeasure")=="0")
            {
                btn_getMeas.Visible = false;
            }
        }

        #endregion
        #region UI Component - Initializer 

        /// <summary>
        /// Container that owns the tooltip; disposing it releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picBox_controller;
        private System.Windows.Forms.PictureBox picBox_SwitchCL;
        private System.Windows.Forms.PictureBox picBox_SwitchMODSRC;
        private System.Windows.Forms.TextBox textBox_SlewRate;
        private System.Windows.Forms.TextBox textBox_SetLowPass4;
        private System.Windows.Forms.TextBox textBox_SetFrequencyLowPass4;
        private System.Windows.Forms.TextBox textBox_SetFrequencyPosLP;
        private System.Windows.Forms.TextBox textBox_SetPosLPon;
        private System.Windows.Forms.TextBox textBox_SetNotchOn;
        private System.Windows.Forms.TextBox textBox_SetNotchBandWith;
        private System.Windows.Forms.TextBox textBox_SetNotchFrequency;
        private System.Windows.Forms.TextBox textBox_D;
        private System.Windows.Forms.TextBox textBox_I;
        private System.Windows.Forms.TextBox textBox_P;
        private System.Windows.Forms.TextBox textBox_pcf_a;
        private System.Windows.Forms.TextBox textBox_pcf_v;
        private System.Windows.Forms.TextBox textBox_pcf_s;
        private System.Windows.Forms.TextBox textBox_set;
        private System.Windows.Forms.TextBox txtBox_setst;
        private System.Windows.Forms.Button btn_advancedRun;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btn_getMeas;
        private System.Windows.Forms.Button btn_RetrieveDeviceParams;
        private System.Windows.Forms.Button btn_ExportParams;
        private System.Windows.Forms.Button btn_importParams;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;

        protected override void Dispose(bool disposing)
        {
            // Components is null if InitializeComponent never ran, hence the check before
            // disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their handlers. Every text box uses lower-case
        /// casing, so typed values reach the device in lower case. The CL image set here is
        /// replaced by initController.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerTabUserControlElement));
            this.textBox_SlewRate = new System.Windows.Forms.TextBox();
            this.textBox_SetLowPass4 = new System.Windows.Forms.TextBox();
            this.textBox_SetFrequencyLowPass4 = new System.Windows.Forms.TextBox();
            this.textBox_SetFrequencyPosLP = new System.Windows.Forms.TextBox();
            this.textBox_SetPosLPon = new System.Windows.Forms.TextBox();
            this.textBox_SetNotchOn = new System.Windows.Forms.TextBox();
            this.textBox_SetNotchBandWith = new System.Windows.Forms.TextBox();
            this.textBox_SetNotchFrequency = new System.Windows.Forms.TextBox();
            this.textBox_D = new System.Windows.Forms.TextBox();
            this.textBox_I = new System.Windows.Forms.TextBox();
            this.textBox_P = new System.Windows.Forms.TextBox();
            this.textBox_pcf_a = new System.Windows.Forms.TextBox();
            this.textBox_pcf_v = new System.Windows.Forms.TextBox();
            this.textBox_pcf_s = new System.Windows.Forms.TextBox();
            this.textBox_set = new System.Windows.Forms.TextBox();
            this.txtBox_setst = new System.Windows.Forms.TextBox();
            this.btn_advancedRun = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_getMeas = new System.Windows.Forms.Button();
            this.btn_RetrieveDeviceParams = new System.Windows.Forms.Button();
            this.btn_ExportParams = new System.Windows.Forms.Button();
            this.btn_importParams = new System.Windows.Forms.Button();
            this.picBox_SwitchMODSRC = new System.Windows.Forms.PictureBox();
            this.picBox_SwitchCL = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.picBox_controller = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SwitchMODSRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SwitchCL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_controller)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_SlewRate
            // 
            this.textBox_SlewRate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SlewRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SlewRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SlewRate.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SlewRate.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SlewRate.ForeColor = System.Drawing.Color.White;
            this.textBox_SlewRate.Location = new System.Drawing.Point(269, 199);
            this.textBox_SlewRate.Name = "textBox_SlewRate";
            this.textBox_SlewRate.Size = new System.Drawing.Size(43, 18);
            this.textBox_SlewRate.TabIndex = 37;
            this.textBox_SlewRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SlewRate, "Slew rate limit.  0.0000008 ... 2000.0 %");
            this.textBox_SlewRate.TextChanged += new System.EventHandler(this.textBox_SlewRate_TextChanged);
            // 
            // textBox_SetLowPass4
            // 
            this.textBox_SetLowPass4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetLowPass4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetLowPass4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetLowPass4.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetLowPass4.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetLowPass4.ForeColor = System.Drawing.Color.White;
            this.textBox_SetLowPass4.Location = new System.Drawing.Point(395, 183);
            this.textBox_SetLowPass4.Name = "textBox_SetLowPass4";
            this.textBox_SetLowPass4.Size = new System.Drawing.Size(35, 18);
            this.textBox_SetLowPass4.TabIndex = 36;
            this.textBox_SetLowPass4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetLowPass4, "enable or disable setpoint lowpass filter. 0 = off , 1 = on");
            this.textBox_SetLowPass4.TextChanged += new System.EventHandler(this.textBox_SetLowPass4_TextChanged);
            // 
            // textBox_SetFrequencyLowPass4
            // 
            this.textBox_SetFrequencyLowPass4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetFrequencyLowPass4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetFrequencyLowPass4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetFrequencyLowPass4.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetFrequencyLowPass4.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetFrequencyLowPass4.ForeColor = System.Drawing.Color.White;
            this.textBox_SetFrequencyLowPass4.Location = new System.Drawing.Point(390, 212);
            this.textBox_SetFrequencyLowPass4.Name = "textBox_SetFrequencyLowPass4";
            this.textBox_SetFrequencyLowPass4.Size = new System.Drawing.Size(40, 18);
            this.textBox_SetFrequencyLowPass4.TabIndex = 35;
            this.textBox_SetFrequencyLowPass4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetFrequencyLowPass4, "Setpoint low pass filter cut-off frequency. 1 ... 10000 Hz");
            this.textBox_SetFrequencyLowPass4.TextChanged += new System.EventHandler(this.textBox_SetFrequencyLowPass4_TextChanged);
            // 
            // textBox_SetFrequencyPosLP
            // 
            this.textBox_SetFrequencyPosLP.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetFrequencyPosLP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetFrequencyPosLP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetFrequencyPosLP.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetFrequencyPosLP.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetFrequencyPosLP.ForeColor = System.Drawing.Color.White;
            this.textBox_SetFrequencyPosLP.Location = new System.Drawing.Point(288, 368);
            this.textBox_SetFrequencyPosLP.Name = "textBox_SetFrequencyPosLP";
            this.textBox_SetFrequencyPosLP.Size = new System.Drawing.Size(50, 18);
            this.textBox_SetFrequencyPosLP.TabIndex = 34;
            this.textBox_SetFrequencyPosLP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetFrequencyPosLP, "Measured position low pass filter cut-off frequency. 1 ... 10000 Hz");
            this.textBox_SetFrequencyPosLP.TextChanged += new System.EventHandler(this.textBox_SetFrequencyPosLP_TextChanged);
            // 
            // textBox_SetPosLPon
            // 
            this.textBox_SetPosLPon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetPosLPon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetPosLPon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetPosLPon.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetPosLPon.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetPosLPon.ForeColor = System.Drawing.Color.White;
            this.textBox_SetPosLPon.Location = new System.Drawing.Point(294, 340);
            this.textBox_SetPosLPon.Name = "textBox_SetPosLPon";
            this.textBox_SetPosLPon.Size = new System.Drawing.Size(45, 18);
            this.textBox_SetPosLPon.TabIndex = 33;
            this.textBox_SetPosLPon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetPosLPon, "Enable or disable measured position low pass filter. 0 = off , 1 = on");
            this.textBox_SetPosLPon.TextChanged += new System.EventHandler(this.textBox_SetPosLPon_TextChanged);
            // 
            // textBox_SetNotchOn
            // 
            this.textBox_SetNotchOn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetNotchOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetNotchOn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetNotchOn.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetNotchOn.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetNotchOn.ForeColor = System.Drawing.Color.White;
            this.textBox_SetNotchOn.Location = new System.Drawing.Point(866, 241);
            this.textBox_SetNotchOn.Name = "textBox_SetNotchOn";
            this.textBox_SetNotchOn.Size = new System.Drawing.Size(54, 18);
            this.textBox_SetNotchOn.TabIndex = 32;
            this.textBox_SetNotchOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetNotchOn, "Enable or disable notch filter. 0 = off , 1 = on  ");
            this.textBox_SetNotchOn.TextChanged += new System.EventHandler(this.textBox_SetNotchOn_TextChanged);
            // 
            // textBox_SetNotchBandWith
            // 
            this.textBox_SetNotchBandWith.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetNotchBandWith.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetNotchBandWith.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetNotchBandWith.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetNotchBandWith.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetNotchBandWith.ForeColor = System.Drawing.Color.White;
            this.textBox_SetNotchBandWith.Location = new System.Drawing.Point(855, 212);
            this.textBox_SetNotchBandWith.Name = "textBox_SetNotchBandWith";
            this.textBox_SetNotchBandWith.Size = new System.Drawing.Size(65, 18);
            this.textBox_SetNotchBandWith.TabIndex = 31;
            this.textBox_SetNotchBandWith.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetNotchBandWith, "Notch filter -3dB bandwidth. 1 … 10000 Hz (max. 2 * notchf)");
            this.textBox_SetNotchBandWith.TextChanged += new System.EventHandler(this.textBox_SetNotchBandWith_TextChanged);
            // 
            // textBox_SetNotchFrequency
            // 
            this.textBox_SetNotchFrequency.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_SetNotchFrequency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_SetNotchFrequency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_SetNotchFrequency.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_SetNotchFrequency.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_SetNotchFrequency.ForeColor = System.Drawing.Color.White;
            this.textBox_SetNotchFrequency.Location = new System.Drawing.Point(854, 182);
            this.textBox_SetNotchFrequency.Name = "textBox_SetNotchFrequency";
            this.textBox_SetNotchFrequency.Size = new System.Drawing.Size(66, 18);
            this.textBox_SetNotchFrequency.TabIndex = 30;
            this.textBox_SetNotchFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_SetNotchFrequency, "Notch filter frequency. 1 … 10000 Hz");
            this.textBox_SetNotchFrequency.TextChanged += new System.EventHandler(this.textBox_SetNotchFrequency_TextChanged);
            // 
            // textBox_D
            // 
            this.textBox_D.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_D.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_D.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_D.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_D.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_D.ForeColor = System.Drawing.Color.White;
            this.textBox_D.Location = new System.Drawing.Point(543, 231);
            this.textBox_D.Name = "textBox_D";
            this.textBox_D.Size = new System.Drawing.Size(96, 18);
            this.textBox_D.TabIndex = 29;
            this.textBox_D.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_D, "PID controller differential term amplification. 0 ... 10000 (0 = disabled)");
            this.textBox_D.TextChanged += new System.EventHandler(this.textBox_D_TextChanged);
            // 
            // textBox_I
            // 
            this.textBox_I.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_I.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_I.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_I.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_I.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_I.ForeColor = System.Drawing.Color.White;
            this.textBox_I.Location = new System.Drawing.Point(543, 201);
            this.textBox_I.Name = "textBox_I";
            this.textBox_I.Size = new System.Drawing.Size(96, 18);
            this.textBox_I.TabIndex = 28;
            this.textBox_I.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_I, "PID controller integral term amplification. 0 ... 10000 (0 = disabled)");
            this.textBox_I.TextChanged += new System.EventHandler(this.textBox_I_TextChanged);
            // 
            // textBox_P
            // 
            this.textBox_P.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_P.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_P.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_P.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_P.ForeColor = System.Drawing.Color.White;
            this.textBox_P.Location = new System.Drawing.Point(543, 170);
            this.textBox_P.Name = "textBox_P";
            this.textBox_P.Size = new System.Drawing.Size(96, 18);
            this.textBox_P.TabIndex = 27;
            this.textBox_P.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_P, "PID controller proportional term amplification . 0 ... 10000 (0 = disabled)");
            this.textBox_P.TextChanged += new System.EventHandler(this.textBox_P_TextChanged);
            // 
            // textBox_pcf_a
            // 
            this.textBox_pcf_a.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_pcf_a.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_pcf_a.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_pcf_a.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_pcf_a.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_pcf_a.ForeColor = System.Drawing.Color.White;
            this.textBox_pcf_a.Location = new System.Drawing.Point(552, 50);
            this.textBox_pcf_a.Name = "textBox_pcf_a";
            this.textBox_pcf_a.Size = new System.Drawing.Size(87, 18);
            this.textBox_pcf_a.TabIndex = 26;
            this.textBox_pcf_a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_pcf_a, " Factor for acceleration. The acceleration factor <pcf_a> is scaled by ");
            this.textBox_pcf_a.TextChanged += new System.EventHandler(this.textBox_pcf_a_TextChanged);
            // 
            // textBox_pcf_v
            // 
            this.textBox_pcf_v.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_pcf_v.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_pcf_v.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_pcf_v.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_pcf_v.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_pcf_v.ForeColor = System.Drawing.Color.White;
            this.textBox_pcf_v.Location = new System.Drawing.Point(552, 75);
            this.textBox_pcf_v.Name = "textBox_pcf_v";
            this.textBox_pcf_v.Size = new System.Drawing.Size(87, 18);
            this.textBox_pcf_v.TabIndex = 25;
            this.textBox_pcf_v.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_pcf_v, " Factor for velocity");
            this.textBox_pcf_v.TextChanged += new System.EventHandler(this.textBox_pcf_v_TextChanged);
            // 
            // textBox_pcf_s
            // 
            this.textBox_pcf_s.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_pcf_s.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_pcf_s.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_pcf_s.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_pcf_s.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_pcf_s.ForeColor = System.Drawing.Color.White;
            this.textBox_pcf_s.Location = new System.Drawing.Point(552, 111);
            this.textBox_pcf_s.Name = "textBox_pcf_s";
            this.textBox_pcf_s.Size = new System.Drawing.Size(87, 18);
            this.textBox_pcf_s.TabIndex = 24;
            this.textBox_pcf_s.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_pcf_s, "Factor for position");
            this.textBox_pcf_s.TextChanged += new System.EventHandler(this.textBox_pcf_s_TextChanged);
            // 
            // textBox_set
            // 
            this.textBox_set.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBox_set.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.textBox_set.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_set.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.textBox_set.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_set.ForeColor = System.Drawing.Color.White;
            this.textBox_set.Location = new System.Drawing.Point(124, 110);
            this.textBox_set.Name = "textBox_set";
            this.textBox_set.Size = new System.Drawing.Size(63, 18);
            this.textBox_set.TabIndex = 23;
            this.textBox_set.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox_set, "Setpoint as position (in closed loop) or voltage (in open loop). Example: 27");
            this.textBox_set.Click += new System.EventHandler(this.textBox_set_Click);
            this.textBox_set.TextChanged += new System.EventHandler(this.textBox_set_TextChanged);
            this.textBox_set.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_set_KeyDown);
            // 
            // txtBox_setst
            // 
            this.txtBox_setst.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBox_setst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.txtBox_setst.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBox_setst.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtBox_setst.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBox_setst.ForeColor = System.Drawing.Color.White;
            this.txtBox_setst.Location = new System.Drawing.Point(124, 79);
            this.txtBox_setst.Name = "txtBox_setst";
            this.txtBox_setst.Size = new System.Drawing.Size(63, 18);
            this.txtBox_setst.TabIndex = 22;
            this.txtBox_setst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtBox_setst, "Smooth Time Setpoint as position (in closed loop ) or voltage (in open loop) exam" +
        "ple: <set point>,<jump time>");
            this.txtBox_setst.Click += new System.EventHandler(this.txtBox_setst_Click);
            this.txtBox_setst.TextChanged += new System.EventHandler(this.txtBox_setst_TextChanged);
            this.txtBox_setst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_setst_KeyDown);
            // 
            // btn_advancedRun
            // 
            this.btn_advancedRun.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_advancedRun.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_advancedRun.FlatAppearance.BorderSize = 0;
            this.btn_advancedRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_advancedRun.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_advancedRun.ForeColor = System.Drawing.Color.White;
            this.btn_advancedRun.Location = new System.Drawing.Point(792, 543);
            this.btn_advancedRun.Name = "btn_advancedRun";
            this.btn_advancedRun.Size = new System.Drawing.Size(67, 27);
            this.btn_advancedRun.TabIndex = 38;
            this.btn_advancedRun.Text = "Transmit";
            this.toolTip1.SetToolTip(this.btn_advancedRun, "To run the new changes and obtain a result press Run button!");
            this.btn_advancedRun.UseVisualStyleBackColor = false;
            this.btn_advancedRun.Click += new System.EventHandler(this.btn_advancedRun_Click);
            // 
            // btn_getMeas
            // 
            this.btn_getMeas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_getMeas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_getMeas.FlatAppearance.BorderSize = 0;
            this.btn_getMeas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_getMeas.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_getMeas.ForeColor = System.Drawing.Color.White;
            this.btn_getMeas.Location = new System.Drawing.Point(536, 543);
            this.btn_getMeas.Name = "btn_getMeas";
            this.btn_getMeas.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btn_getMeas.Size = new System.Drawing.Size(250, 27);
            this.btn_getMeas.TabIndex = 39;
            this.btn_getMeas.Text = "Get Current Measurement:";
            this.toolTip1.SetToolTip(this.btn_getMeas, "Press again to get active measurement!");
            this.btn_getMeas.UseVisualStyleBackColor = false;
            this.btn_getMeas.Click += new System.EventHandler(this.btn_getMeas_Click);
            // 
            // btn_RetrieveDeviceParams
            // 
            this.btn_RetrieveDeviceParams.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_RetrieveDeviceParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_RetrieveDeviceParams.FlatAppearance.BorderSize = 0;
            this.btn_RetrieveDeviceParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_RetrieveDeviceParams.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_RetrieveDeviceParams.ForeColor = System.Drawing.Color.White;
            this.btn_RetrieveDeviceParams.Location = new System.Drawing.Point(353, 543);
            this.btn_RetrieveDeviceParams.Name = "btn_RetrieveDeviceParams";
            this.btn_RetrieveDeviceParams.Size = new System.Drawing.Size(177, 27);
            this.btn_RetrieveDeviceParams.TabIndex = 40;
            this.btn_RetrieveDeviceParams.Text = "Retrieve Device Parameters";
            this.toolTip1.SetToolTip(this.btn_RetrieveDeviceParams, "To obtain the current tate of parameters inside the device");
            this.btn_RetrieveDeviceParams.UseVisualStyleBackColor = false;
            this.btn_RetrieveDeviceParams.Click += new System.EventHandler(this.btn_RetrieveDeviceParams_Click);
            // 
            // btn_ExportParams
            // 
            this.btn_ExportParams.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_ExportParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_ExportParams.FlatAppearance.BorderSize = 0;
            this.btn_ExportParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ExportParams.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_ExportParams.ForeColor = System.Drawing.Color.White;
            this.btn_ExportParams.Location = new System.Drawing.Point(221, 543);
            this.btn_ExportParams.Name = "btn_ExportParams";
            this.btn_ExportParams.Size = new System.Drawing.Size(126, 27);
            this.btn_ExportParams.TabIndex = 41;
            this.btn_ExportParams.Text = "Export Parameters";
            this.toolTip1.SetToolTip(this.btn_ExportParams, "To export current device parameters as a txt file");
            this.btn_ExportParams.UseVisualStyleBackColor = false;
            this.btn_ExportParams.Click += new System.EventHandler(this.btn_ExportParams_Click);
            // 
            // btn_importParams
            // 
            this.btn_importParams.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_importParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_importParams.FlatAppearance.BorderSize = 0;
            this.btn_importParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_importParams.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_importParams.ForeColor = System.Drawing.Color.White;
            this.btn_importParams.Location = new System.Drawing.Point(88, 543);
            this.btn_importParams.Name = "btn_importParams";
            this.btn_importParams.Size = new System.Drawing.Size(127, 27);
            this.btn_importParams.TabIndex = 42;
            this.btn_importParams.Text = "Import Parameters";
            this.toolTip1.SetToolTip(this.btn_importParams, "To import any device parameters as a txt file.\\nThe text file format must be gener" +
        "ated from this software only!");
            this.btn_importParams.UseVisualStyleBackColor = false;
            this.btn_importParams.Visible = false;
            // 
            // picBox_SwitchMODSRC
            // 
            this.picBox_SwitchMODSRC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBox_SwitchMODSRC.Image = global::BediensoftwareUI.Properties.Resources.state0_Node4;
            this.picBox_SwitchMODSRC.Location = new System.Drawing.Point(164, 173);
            this.picBox_SwitchMODSRC.Margin = new System.Windows.Forms.Padding(0);
            this.picBox_SwitchMODSRC.Name = "picBox_SwitchMODSRC";
            this.picBox_SwitchMODSRC.Size = new System.Drawing.Size(78, 67);
            this.picBox_SwitchMODSRC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBox_SwitchMODSRC.TabIndex = 7;
            this.picBox_SwitchMODSRC.TabStop = false;
            this.toolTip1.SetToolTip(this.picBox_SwitchMODSRC, "Signal source for setpoint. 0 = set-Command via USB or Ethernet. 1 = Analog In, 2" +
        " = SPI, 3 = Arbitrary Waveform Generator ");
            this.picBox_SwitchMODSRC.Click += new System.EventHandler(this.picBox_SwitchMODSRC_Click);
            // 
            // picBox_SwitchCL
            // 
            this.picBox_SwitchCL.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBox_SwitchCL.Image = global::BediensoftwareUI.Properties.Resources.state_high;
            this.picBox_SwitchCL.Location = new System.Drawing.Point(709, 207);
            this.picBox_SwitchCL.Margin = new System.Windows.Forms.Padding(0);
            this.picBox_SwitchCL.Name = "picBox_SwitchCL";
            this.picBox_SwitchCL.Size = new System.Drawing.Size(63, 27);
            this.picBox_SwitchCL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBox_SwitchCL.TabIndex = 6;
            this.picBox_SwitchCL.TabStop = false;
            this.toolTip1.SetToolTip(this.picBox_SwitchCL, "PID open loop or closed loop mode.  0 = open loop 1 = closed loop");
            this.picBox_SwitchCL.Click += new System.EventHandler(this.picBox_SwitchCL_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(161)))), ((int)(((byte)(84)))));
            this.label6.Location = new System.Drawing.Point(10, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(196, 15);
            this.label6.TabIndex = 44;
            this.label6.Text = "@closed loop:  inputs are in μm/rad";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(161)))), ((int)(((byte)(84)))));
            this.label5.Location = new System.Drawing.Point(10, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(187, 15);
            this.label5.TabIndex = 43;
            this.label5.Text = "@opened loop:  inputs are in volts";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBox_controller
            // 
            this.picBox_controller.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picBox_controller.Image = global::BediensoftwareUI.Properties.Resources.controllerdiagram10;
            this.picBox_controller.InitialImage = ((System.Drawing.Image)(resources.GetObject("picBox_controller.InitialImage")));
            this.picBox_controller.Location = new System.Drawing.Point(0, 21);
            this.picBox_controller.Name = "picBox_controller";
            this.picBox_controller.Size = new System.Drawing.Size(933, 480);
            this.picBox_controller.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBox_controller.TabIndex = 5;
            this.picBox_controller.TabStop = false;
            // 
            // ControllerTabUserControlElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btn_importParams);
            this.Controls.Add(this.btn_ExportParams);
            this.Controls.Add(this.btn_RetrieveDeviceParams);
            this.Controls.Add(this.btn_getMeas);
            this.Controls.Add(this.btn_advancedRun);
            this.Controls.Add(this.textBox_SlewRate);
            this.Controls.Add(this.textBox_SetLowPass4);
            this.Controls.Add(this.textBox_SetFrequencyLowPass4);
            this.Controls.Add(this.textBox_SetFrequencyPosLP);
            this.Controls.Add(this.textBox_SetPosLPon);
            this.Controls.Add(this.textBox_SetNotchOn);
            this.Controls.Add(this.textBox_SetNotchBandWith);
            this.Controls.Add(this.textBox_SetNotchFrequency);
            this.Controls.Add(this.textBox_D);
            this.Controls.Add(this.textBox_I);
            this.Controls.Add(this.textBox_P);
            this.Controls.Add(this.textBox_pcf_a);
            this.Controls.Add(this.textBox_pcf_v);
            this.Controls.Add(this.textBox_pcf_s);
            this.Controls.Add(this.textBox_set);
            this.Controls.Add(this.txtBox_setst);
            this.Controls.Add(this.picBox_SwitchMODSRC);
            this.Controls.Add(this.picBox_SwitchCL);
            this.Controls.Add(this.picBox_controller);
            this.Name = "ControllerTabUserControlElement";
            this.Size = new System.Drawing.Size(943, 574);
            this.Load += new System.EventHandler(this.ControllerTabUserControlElement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SwitchMODSRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_SwitchCL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_controller)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
