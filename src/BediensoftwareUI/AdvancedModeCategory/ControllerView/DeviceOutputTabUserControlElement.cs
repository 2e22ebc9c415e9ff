/*
 * Shows device data-recorder traces and a resonance spectrum on a chart inside a WinForms user
 * control, talking to the device over TCP. Each helper opens a new TCPMaster to
 * ConnectedDeviceModel.DeviceIPAddress on port 23, sends one command ending in a carriage return,
 * may read a reply, and closes. The data-recorder button fetches the measured and desired channels
 * on worker threads and binds them to two series. The resonance button saves six device
 * parameters, reconfigures the recorder, triggers a set-point jump, windows and Fourier-transforms
 * 512 measured samples, plots the magnitude spectrum and then restores the parameters. The fft
 * flag tells wheel zooming which axis label formats to use.
 */
using Bediensoftware.Models.Device;
using DomainLayer.Models.Device;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Bediensoftware.Models.Connection.TCP_SC;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics.LinearAlgebra;
using System.Numerics;

namespace BediensoftwareUI.AdvancedModeCategory.ControllerView
{
    public partial class DeviceOutputTabUserControlElement : UserControl
    {
        #region Properties
        /// <summary>
        /// Measured trace, filled by plotReceiveDataRecorderMeasured on a worker thread and read on
        /// the UI thread only after that task is awaited; also passed to the set-point exporter.
        /// </summary>
        List<double> xValues { get; set; }
        List<double> yValues { get; set; }

        /// <summary>
        /// Time value i * recstr / 20.0 for every resonance sample, built in the same pass that
        /// parses yValuesResonance.
        /// </summary>
        double[] xValuesResonance { get; set; }

        /// <summary>
        /// Every parsed resonance sample; getMean reads its first 100 entries and the stationary
        /// search scans it from index 0.
        /// </summary>
        double[] yValuesResonance { get; set; }

        /// <summary>
        /// The 512 samples copied from the stationary index, with the mean removed and the Hamming
        /// window applied.
        /// </summary>
        double[] yValuesResonanceCopy { get; set; }

        /// <summary>
        /// Complex form of the windowed samples, which getFFTWModel replaces in place with their
        /// spectrum before plotFFTWModel reads it.
        /// </summary>
        Complex[] yValuesResonanceComplex { get; set; }

        /// <summary>
        /// Desired trace, filled by plotReceiveDataRecorderDesired; the export buttons test the
        /// matching series for points before using these lists.
        /// </summary>
        List<double> yValuesDesired { get; set; }

        List<double> xValuesDesired { get; set; }
        #endregion

        #region Private Fields

        /// <summary>
        /// Written by getActuatorRange and read by setResonatingJump, so the range must be fetched
        /// before the jump is sent.
        /// </summary>
        double _avmax;
        double _avmin;
        #endregion

        /// <summary>
        /// True while the resonance spectrum is shown and false for the time traces;
        /// chart_Advanced_Zoom uses it to choose Hz or ms label formats.
        /// </summary>
        private bool fft = false;
        OpenFileDialog ofd = new OpenFileDialog();
        /// <summary>
        /// Shared by both export buttons; each sets Filter just before ShowDialog, so one button's
        /// filter never carries over to the other.
        /// </summary>
        SaveFileDialog sfd = new SaveFileDialog();
        /// <summary>
        /// These controls are created and configured by InitializeComponent in the designer part of
        /// this class.
        /// </summary>
        Button btn_dataRecorder;
        System.Windows.Forms.DataVisualization.Charting.Chart chart_Advanced;
        Button btn_export_pdf;
        SaveFileDialog saveFile_exportChartAdvanced;
        ProgressBar prgBar_plotAdvanced;
        System.Windows.Forms.Timer prgBar_timerAdvanced;
        ToolTip toolTip2;
        Button btn_extractSetPoints;
        Button btn_getResonance;

        public DeviceOutputTabUserControlElement()
        {
            // Must run first, because chart_init reaches into chart_Advanced and its first chart
            // area, which InitializeComponent creates.
            InitializeComponent();
            chart_init();
        }

        #region Events on Form
        /// <summary>
        /// Runs the two slow recorder reads on thread-pool threads; each await resumes on the UI
        /// thread, so the chart and progress-bar updates below run there.
        /// </summary>
        private async void btn_dataRecorder_Click(object sender, EventArgs e)
        {
            fft = false;
            prgBar_plotAdvanced.Visible = true;
            prgBar_plotAdvanced.Value = 0;
            prgBar_timerAdvanced.Start();
            try
            {
                // Sent before the reads; this helper shows its own errors in a message box and
                // never throws, so the reads go ahead even if this send failed.
                NV200_sendTCPCommand("ctrlmode,0");
                await Task.Run(() => plotReceiveDataRecorderMeasured());
                // Started only after the measured read finishes, so the two reads never hold
                // device connections at the same time.
                await Task.Run(() => plotReceiveDataRecorderDesired());

                chart_Advanced.ChartAreas[0].AxisY.ScaleView.ZoomReset();
                chart_Advanced.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                // Undoes any axis setting the resonance view may have left, before the time traces
                // are bound.
                chart_Advanced.ChartAreas[0].AxisX.IsLogarithmic = false;
                chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} ms";
                // getUnit_CL makes a TCP query here on the UI thread; its trimmed reply is
                // appended to the label format.
                chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F1} " + getUnit_CL();

                // Clears the spectrum so only the two time traces remain, which also sends the
                // Export Graph button down its first branch.
                chart_Advanced.Series["Resonance Spectrum"].Points.Clear();
                chart_Advanced.Series["Measured Set Points"].Points.DataBindXY(xValues, yValues);
                chart_Advanced.Series["Desired Set Points"].Points.DataBindXY(xValuesDesired, yValuesDesired);
                prgBar_timerAdvanced.Stop();
                prgBar_plotAdvanced.Visible = false;
            } 
            catch (Exception ex)
            {
                // Failures from either read, including a thrown "empty receive buffer" or a parse
                // error, end here, hiding the progress bar before the message.
                prgBar_timerAdvanced.Stop();
                prgBar_plotAdvanced.Visible = false;
                MessageBox.Show(ex.Message);
            }
            
        }

        private void chart_init()
        {
            // Wheel events on the chart go to chart_Advanced_Zoom, which needs both axes to be
            // zoomable as set below.
            chart_Advanced.MouseWheel += chart_Advanced_Zoom;
            chart_Advanced.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chart_Advanced.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        }

        private void plotReceiveDataRecorderMeasured()
        {
            xValues = new List<double>();
            yValues = new List<double>();

            // NV200_SendReceive rethrows connection errors, so they propagate out of the Task and
            // surface at the awaiting click handler.
            string recoutf1 = NV200_SendReceive("recoutf,1");
            // The reply has its "recstr," prefix and trailing whitespace removed before parsing;
            // for example "recstr,4\r\n" becomes 4. If the query fails the reply is empty and
            // Convert.ToInt32 throws a FormatException.
            int recstr = Convert.ToInt32((NV200_checkUnitTCPCommand("recstr")).Replace("recstr,", "").TrimEnd());

            if (!String.IsNullOrEmpty(recoutf1))
            {
                char[] charSeparatorsay = new char[] { ',' };

                // Trims trailing whitespace and removes the echoed "recoutf,1," prefix, leaving
                // only comma-separated sample values.
                string temp_recouft1 = recoutf1.TrimEnd().Replace("recoutf,1,", "");

                string[] values = temp_recouft1.Split(charSeparatorsay, StringSplitOptions.None);

                for (int i = 0; i < values.Length; i++)
                {
                    // The sample index is scaled by recstr / 20.0; with recstr 4, sample 5 lands
                    // at 5 * 4 / 20.0 = 1.0. Both values are rounded to 8 decimals.
                    xValues.Add(Math.Round((i * recstr) / 20.0, 8));
                    yValues.Add(Math.Round(Convert.ToDouble(values[i]), 8));
                }
            }
            else
            {
                // An empty reply is reported as an exception so the caller's catch hides the
                // progress bar and shows the message.
                throw new Exception("empty receive buffer");
            }
        }



        /// <summary>
        /// Same parsing as plotReceiveDataRecorderMeasured, but for recorder channel 0 and the
        /// "recoutf,0," prefix, filling the desired-trace lists.
        /// </summary>
        private void plotReceiveDataRecorderDesired()
        {
            yValuesDesired = new List<double>();
            xValuesDesired = new List<double>();

            string recoutf0 = NV200_SendReceive("recoutf,0");
            int recstr = Convert.ToInt32((NV200_checkUnitTCPCommand("recstr")).Replace("recstr,", "").TrimEnd());


            if (!String.IsNullOrEmpty(recoutf0))
            {
                char[] charSeparatorsay = new char[] { ',' };


                string temp_recouft0 = recoutf0.TrimEnd().Replace("recoutf,0,", "");

                string[] values = temp_recouft0.Split(charSeparatorsay, StringSplitOptions.None);

                for (int i = 0; i < values.Length; i++)
                {
                    xValuesDesired.Add(Math.Round((i * recstr) / 20.0, 8));
                    yValuesDesired.Add(Math.Round(Convert.ToDouble(values[i]), 8));
                }
            }
            else
            {
                throw new Exception("empty receive buffer");
            }
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Unlike the other TCP helpers, waits 2500 ms after sending and reads with 40960 instead
        /// of 1024, so recorder dumps have time to arrive; it blocks its thread throughout, so
        /// callers run it through Task.Run.
        /// </summary>
        private string NV200_SendReceive(string fullCommandValue)
        {

            string message = string.Empty;

            try
            {
                TCPMaster connect = new TCPMaster(IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23); //TCP/IP interface

                if (connect != null)
                {
                    connect.Client();                   // connecting the client and the server...

                    Thread.Sleep(10);

                    connect.Send(fullCommandValue + "\r"); // Send a command to get the current value; needed for calculation.

                    Thread.Sleep(2500);

                    message = connect.Receive(40960);
                    Thread.Sleep(10);

                    connect.Close();   // closing the connection...

                }

            }
            catch (Exception e)
            {
                // Errors are rethrown rather than shown, so the caller decides how to report them.
                throw e;
            }

            return message;

        }
        /// <summary>
        /// Example: a reply "unitcl, mm\r\n" loses its line ending, the "unitcl," prefix and
        /// spaces, giving "mm" for the axis label.
        /// </summary>
        private string getUnit_CL()
        {
            string unit = NV200_checkUnitTCPCommand("unitcl").TrimEnd('\r', '\n', '\0').Replace("unitcl,", "").Replace(" ", "");
            return unit;
        }

        //TCP/IP SC code for get command for checking unit
        private string NV200_checkUnitTCPCommand(string fullCommandValue)
        {
            string checkDataforUnit = ""; // Reset... important.

            try
            {
                TCPMaster connect = new TCPMaster(IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23); //TCP/IP interface

                if (connect != null)
                {
                    connect.Client();                     // connecting the client and the server...

                    Thread.Sleep(30);

                    connect.Send(fullCommandValue + "\r"); // Send a command to get the current value; needed for calculation.

                    Thread.Sleep(30);

                    checkDataforUnit = connect.Receive(1024);  // receive...

                    connect.Close();   // closing the connection...

                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

          
            return checkDataforUnit;


        }
        //TCP/IP SC code for get param value from device
        private string NV200_getParamTCPCommand(string fullcommand)
        {
            string unitvalue = "";
            try
            {
                TCPMaster connect = new TCPMaster(IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23); // TCP/IP Interface

                if (connect != null)
                {
                    connect.Client();                // connecting the client and the server

                    Thread.Sleep(30);

                    connect.Send(fullcommand + "\r"); // Send a command to get the current value; needed for calculation.

                    Thread.Sleep(30);

                    unitvalue = connect.Receive(1024);  // receive...

                    connect.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            unitvalue = unitvalue.TrimEnd('\r', '\n', '\0').Replace(fullcommand + ",", "").Replace(" ", "");

            return unitvalue;
        }
        /// <summary>
        /// Send-only: no reply is read. Every exception is caught and shown in a message box, so
        /// callers cannot tell whether the command arrived.
        /// </summary>
        private void NV200_sendTCPCommand(string fullCommandValue)
        {
            try
            {
                TCPMaster connect = new TCPMaster(IPAddress.Parse(ConnectedDeviceModel.DeviceIPAddress), 23); /// TCP/IP interface

                if (connect != null)
                {
                    connect.Client();                  // connecting the client and the server...

                    Thread.Sleep(10);

                    connect.Send(fullCommandValue + "\r");  // Send the command.

                    Thread.Sleep(20);

                    connect.Close();  // closing the connection...
                }
            }
            catch (ArgumentNullException e)
            {
                MessageBox.Show(e.Message);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                MessageBox.Show(e.Message);
            }

            catch (Exception except)
            {
                MessageBox.Show("Error with ethernet connection" + except.Message);
            }

          

        }

        #endregion

        #region Export chart
        /// <summary>
        /// Wheel down resets both axes to the full view; wheel up halves the visible range around
        /// the cursor. Any exception, including from the unit query, is dropped by the empty catch.
        /// </summary>
        private void chart_Advanced_Zoom(object sender, MouseEventArgs e)
        {
            Chart ch = (Chart)sender;
            Axis xAxis = ch.ChartAreas[0].AxisX;
            Axis yAxis = ch.ChartAreas[0].AxisY;
            try
            {
                // WinForms reports negative Delta for wheel-down and positive for wheel-up; a
                // Delta of 0 changes nothing.
                if (e.Delta < 0)
                    // Zoom Out
                {
                    xAxis.ScaleView.ZoomReset();
                    yAxis.ScaleView.ZoomReset();

                    // Each branch re-sends the unit query through getUnit_CL, so every wheel step
                    // costs a TCP round trip on the UI thread.
                    if (fft == true)
                    {
                        chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} Hz";
                        chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F3} " + getUnit_CL();
                    }
                    else
                    {
                        chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} ms";
                        chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F1} " + getUnit_CL();
                    }

                }
                else if (e.Delta > 0)
                {
                    // Zoom in
                    if (fft == true)
                    {
                        chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} Hz";
                        chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F3}" + getUnit_CL();
                    }
                    else
                    {
                        chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} ms";
                        chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F3}" + getUnit_CL();
                    }

                    double xMin = xAxis.ScaleView.ViewMinimum;
                    double xMax = xAxis.ScaleView.ViewMaximum;
                    double yMin = yAxis.ScaleView.ViewMinimum;
                    double yMax = yAxis.ScaleView.ViewMaximum;

                    // A window of the current width centred on the cursor, minus and plus a
                    // quarter width, gives half the width: with view 0 to 100 and the cursor at
                    // 40, the new view is 15 to 65.
                    double posXStart = xAxis.PixelPositionToValue(e.Location.X) - (xMax - xMin) / 4;
                    double posXFinish = xAxis.PixelPositionToValue(e.Location.X) + (xMax - xMin) / 4;
                    double posYStart = yAxis.PixelPositionToValue(e.Location.Y) - (yMax - yMin) / 4;
                    double posYFinish = yAxis.PixelPositionToValue(e.Location.Y) + (yMax - yMin) / 4;

                    xAxis.ScaleView.Zoom(posXStart, posXFinish);
                    yAxis.ScaleView.Zoom(posYStart, posYFinish);
                }
            }
            catch { }
        }

        private void btn_export_pdf_Click(object sender, EventArgs e)
        {
            // The desired series is tested first, so the time-trace view takes the first branch;
            // after a resonance plot that series is empty and the second branch runs.
            if (chart_Advanced.Series["Desired Set Points"].Points.Any() == true)
            {
                sfd.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Png Image|*.png"; // Save File
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex is 1-based and follows the order of the Filter string: 1 JPEG, 2
                    // BMP, 3 PNG.
                    switch (sfd.FilterIndex)
                    {
                        case 1:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Jpeg);
                            break;
                        case 2:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Bmp);
                            break;
                        case 3:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Png);
                            break;
                    }
                }
            }
            else if(chart_Advanced.Series["Resonance Spectrum"].Points.Any() == true)
            {
                sfd.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Png Image|*.png";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    switch (sfd.FilterIndex)
                    {
                        case 1:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Jpeg);
                            break;
                        case 2:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Bmp);
                            break;
                        case 3:
                            this.chart_Advanced.SaveImage(sfd.FileName, ChartImageFormat.Png);
                            break;
                    }
                }
            }
            else
                MessageBox.Show("There is nothing to export. Please first get the data recorder values from the system!");
        }

        /// <summary>
        /// Advances the bar by one on every 35 ms timer tick while a fetch runs.
        /// </summary>
        private void prgBar_timerAdvanced_Tick(object sender, EventArgs e)
        {
            prgBar_plotAdvanced.Increment(1);
        }
        private void btn_extractSetPoints_Click(object sender, EventArgs e)
        {
            if(chart_Advanced.Series["Desired Set Points"].Points.Any() == true)
            {
                sfd.Filter = "Text File|*.txt";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Passes the lists in the order measured y, measured x, desired y, desired x;
                    // they are only filled after a data-recorder fetch.
                    ControllerParamsExporter.save_SetPoints(yValues, xValues, yValuesDesired, xValuesDesired, sfd.FileName);
                }
            }
            else
                MessageBox.Show("There is nothing to export. Please first get the data recorder values from the system!");


        }
        #endregion
        /// <summary>
        /// getResonance is async void and not awaited, so this handler returns at its first await
        /// while the bar keeps animating until getResonance stops it.
        /// </summary>
        private void btn_getResonance_Click(object sender, EventArgs e)
        {
            fft = true;
            prgBar_plotAdvanced.Value = 0;
            prgBar_plotAdvanced.Visible = true;
            prgBar_timerAdvanced.Start();
            getResonance();
        }
        /// <summary>
        /// The parameter reads, initResonanceMode, getActuatorRange and setResonatingJump run on
        /// the UI thread, including the one-second pause in the jump; only the recorder read goes
        /// to a worker thread.
        /// </summary>
        private async void getResonance()
        {
            // save previous prms

            string modsrc = NV200_getParamTCPCommand("modsrc");
            // Values come back without their "name," prefix, so "name," + value below rebuilds a
            // valid set command. A failed read leaves an empty value, and the restore then sends
            // only the name and a comma.
            string notchon = NV200_getParamTCPCommand("notchon");
            string sr = NV200_getParamTCPCommand("sr");
            string poslpon = NV200_getParamTCPCommand("poslpon");
            string cl = NV200_getParamTCPCommand("cl");
            string reclen = NV200_getParamTCPCommand("reclen");

            // init and let the system carry out step response
            initResonanceMode();

            try
            {
                // get actuator min max [true; TCP get only]
                getActuatorRange();
                // trigger set command for a step response
                setResonatingJump();
                // plot recorder stuff

                await Task.Run(() => getDataRecorderMeasured()); // async method calling

                // This step and the plot run only if getActuatorRange and getDataRecorderMeasured
                // did not throw; the parameters are restored either way.
                getFFTWModel();

                // Clears all three series and draws the spectrum, so the data-recorder traces are
                // gone afterwards.
                plotFFTWModel();
            }
            catch (Exception ex)
            {
                // Only this message box is shown; the restore steps below run whether or not the
                // try block failed.
                MessageBox.Show(ex.Message);
            }

            // restore previous parameters
            NV200_sendTCPCommand("modsrc," + modsrc); 
            // The restore sends go in the same order as the reads, ending with reclen.
            NV200_sendTCPCommand("notchon," + notchon);
            NV200_sendTCPCommand("sr," + sr);
            NV200_sendTCPCommand("poslpon," + poslpon);
            NV200_sendTCPCommand("cl," + cl);
            NV200_sendTCPCommand("reclen," + reclen);
            prgBar_timerAdvanced.Stop();
            prgBar_plotAdvanced.Visible = false;
        }

        /// <summary>
        /// Configures the recorder before changing the controller settings, so the recording covers
        /// the jump sent afterwards. Each send swallows its own errors, so one failed command does
        /// not stop the others.
        /// </summary>
        private void initResonanceMode()
        {
            NV200_sendTCPCommand("recstr,4");
            NV200_sendTCPCommand("recsrc,1,0");
            NV200_sendTCPCommand("recsrc,0,1");
            NV200_sendTCPCommand("recast,1");

            //set the controller to open loop => modsrc 0

            NV200_sendTCPCommand("modsrc,0");
            NV200_sendTCPCommand("notchon,0");
            NV200_sendTCPCommand("sr,2000");
            NV200_sendTCPCommand("poslpon,0");
            NV200_sendTCPCommand("cl,0");
            NV200_sendTCPCommand("reclen,600");
        }

        private void getActuatorRange() // queries the actuator range such as max/min
        {
            _avmax = Convert.ToDouble(NV200_getParamTCPCommand("avmax"));
            _avmin = Convert.ToDouble(NV200_getParamTCPCommand("avmin"));
        }

        private void setResonatingJump()
        {
            // Sends half of the span avmax - avmin, waits one second, then sends 55 % of it. With
            // avmin 0 and avmax 100 this is set,50 then set,55; with avmin -20 and avmax 100 it is
            // set,60 then set,66, since avmin is not added back.
            NV200_sendTCPCommand("set," + ((_avmax - _avmin) * 0.5).ToString());
            Thread.Sleep(1000); // to have a stable value wait for a stationary k
            NV200_sendTCPCommand("set," + ((_avmax - _avmin) * 0.55).ToString());
        }

        private void getDataRecorderMeasured() // acquires measured positioner output and cuts the reference range
                                               // from the result
        {
            // Brief pause after the jump before asking for the recorder contents.
            System.Threading.Thread.Sleep(100);

            string recoutf1 = NV200_SendReceive("recoutf,1");
            int recstr = Convert.ToInt32((NV200_checkUnitTCPCommand("recstr")).Replace("recstr,", "").TrimEnd());

            if (!String.IsNullOrEmpty(recoutf1))
            {
                char[] charSeparatorsay = new char[] { ',' };

                // Also strips trailing NUL characters, which TrimEnd() without arguments keeps, so
                // the last value parses.
                string temp_recouft1 = recoutf1.TrimEnd('\n', '\r', '\0').Replace("recoutf,1,", "");

                string[] values = temp_recouft1.Split(charSeparatorsay, StringSplitOptions.None); // will return an array

                yValuesResonance = new double[values.Length];
                xValuesResonance = new double[values.Length];
                // The spectrum length is fixed at 512 whatever the recorder length, so the FFT
                // size and the 40000 / 512 bin step in plotFFTWModel stay fixed.
                yValuesResonanceCopy = new double[512];
                yValuesResonanceComplex = new Complex[512];

                // MathNet's Window.Hamming returns 512 coefficients, one per copied sample.
                double[] hamming = Window.Hamming(512);

                for (int i = 0; i < values.Length; ++i)
                {
                    yValuesResonance[i] = Convert.ToDouble(values[i]);
                    xValuesResonance[i] = (i * recstr) / 20.0;
                }

                double mean;

                // getMean needs at least 100 parsed samples, or its Array.Copy throws.
                mean = getMean();

                int indexStationary = 0;

                // Stops at the first sample at or above the mean; if the first sample already
                // equals the mean the index stays 0. If no sample reaches the mean, the index runs
                // past the array and an IndexOutOfRangeException ends the read.
                while (yValuesResonance[indexStationary] < mean) // skip the samples below the mean so that the copied range starts at the step response
                {
                    indexStationary = indexStationary + 1;
                }

                // Needs indexStationary + 512 samples; with 600 samples the start index can be at
                // most 88, otherwise Array.Copy throws an ArgumentException.
                Array.Copy(yValuesResonance, indexStationary, yValuesResonanceCopy, 0, 512);
                for (int i = 0; i < 512; i++)
                {
                    // The mean is taken before the window is applied, so the window scales samples
                    // centred on the pre-jump level.
                    yValuesResonanceCopy[i] = yValuesResonanceCopy[i] - mean;  // substract mean, to have a clean fft on the plot!
                    yValuesResonanceCopy[i] = hamming[i] * yValuesResonanceCopy[i]; // Hamming Window applied!
                    yValuesResonanceComplex[i] = new Complex(yValuesResonanceCopy[i], 0); 
                }
            }
            else
            {
                throw new Exception("empty receive buffer");
            }
        }

        /// <summary>
        /// Sums the first 100 samples and divides by the constant 100; for example 100 samples all
        /// equal to 10 give 10.
        /// </summary>
        private double getMean() // statistical mean of the first 100 samples
        {
            double mean = 0;

            double[] selection = new double[100];

            Array.Copy(yValuesResonance, selection, 100);

            for (int i = 0; i < selection.Length; i++)
            {
                mean += selection[i];
            }

            return mean = mean / 100;
        }

        private void getFFTWModel() // transforms the windowed signal in yValuesResonanceComplex into the frequency domain in place
        {
            // FourierOptions.Matlab leaves the forward transform unscaled, which is why
            // plotFFTWModel divides each magnitude by the length.
            Fourier.Forward(yValuesResonanceComplex, FourierOptions.Matlab);
        }

        private void plotFFTWModel() // plot the fft of yValuesResonanceComplex
        {
            chart_Advanced.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            chart_Advanced.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            chart_Advanced.ChartAreas[0].AxisX.LabelStyle.Format = "{F1} Hz";
            chart_Advanced.ChartAreas[0].AxisY.LabelStyle.Format = "{F3} " + getUnit_CL();

            chart_Advanced.Series["Measured Set Points"].Points.Clear();
            chart_Advanced.Series["Desired Set Points"].Points.Clear();
            chart_Advanced.Series["Resonance Spectrum"].Points.Clear(); // clear all series before plotting the spectrum

            // With 512 points this factor is 40000 / 512 = 78.125.
            double fundFrequency = 40000.0 / yValuesResonanceComplex.Length; // since we have always the same sampling rate this factor will be calculated as displayed here

            // Loops k from 2 to 255, half of the 512 bins, so only the first half of the spectrum
            // is plotted.
            for (int k = 2; k < yValuesResonanceComplex.Length / 2; k++) // number of values in the positive fft spectrum
            {
                double amax;

                if (k < 3)
                {
                    amax = 0; // suppress the low-frequency component so it does not distort the plot
                }
                else
                {
                    // Scales the bin magnitude by 2 / N to a one-sided amplitude; at k = 3 this is
                    // 2 / 512 times |X[3]|.
                    amax = 2 / (double)yValuesResonanceComplex.Length * Math.Abs(Math.Sqrt(Math.Pow(yValuesResonanceComplex[k].Real, 2) + Math.Pow(yValuesResonanceComplex[k].Imaginary, 2))); // magnitude of the complex fft value, normalized to the amplitude
                }

                // The x position is k * 78.125 / 8: k = 3 plots at 29.296875 and the last bin, k =
                // 255, at 2490.234375.
                chart_Advanced.Series["Resonance Spectrum"].Points.AddXY(k * fundFrequency / 8, amax);

            }
        }  
        
        private void DeviceOutputTabUserControlElement_Load(object sender, EventArgs e)
        {
            // The helper has stripped the "acmeasure," prefix, line endings and spaces, so a plain
            // "0" hides all four buttons. A failed query returns an empty string and leaves them
            // visible.
            if(NV200_getParamTCPCommand("acmeasure") == "0")
            {
                btn_dataRecorder.Visible = false;
                btn_getResonance.Visible = false;
                btn_export_pdf.Visible = false;
                btn_extractSetPoints.Visible = false;
            }        
        }
    }
}
