/*
 * Checks the Device Output tab's chart against a simulated controller: a recorded step response, a
 * resonance spectrum, image and text exports, and mouse-wheel zoom. Most tests first call
 * GetDataRecorder, which puts Device1 into a known state, records a 0 to 40 step and waits until
 * the chart shows it. The exports and the zoom work on that recorded data. The resonance test also
 * checks that the parameters it changes are put back, both after success and after a failure.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BediensoftwareUI.AdvancedModeCategory.ControllerView;
using ControllerStandIn;
using Xunit;

namespace Bediensoftware.Tests
{
    /// <summary>The Device Output tab of the selected device, against the controller stand-in.</summary>
    public class DeviceOutputTabTests
    {
        /// <summary>
        /// Both export buttons show this text while nothing has been recorded, once per press.
        /// </summary>
        private const string NothingToExport = "There is nothing to export. Please first get the data recorder values from the system!";

        [Fact]
        public void GetDataRecorder_PlotsMeasuredAndDesiredCurvesInMs()
        {
            Ui.Run(() =>
            {
                DeviceOutputTabUserControlElement tab = OpenOutputTab(Ui.Device1, out Chart chart);

                GetDataRecorder(tab, chart);

                DataPointCollection measured = chart.Series["Measured Set Points"].Points, desired = chart.Series["Desired Set Points"].Points;
                // 300 points match reclen 300 written in GetDataRecorder.
                Assert.Equal(300, measured.Count);
                Assert.Equal(300, desired.Count);
                // Samples lie recstr / 20 ms apart: recstr 4 gives 0.2 ms, so sample 299 sits at
                // 299 * 0.2 = 59.8 ms.
                Assert.Equal(299 * 4 / 20.0, measured[299].XValue);
                Assert.All(desired, p => Assert.Equal(40, p.YValues[0]));
                // The step starts at 0 and has settled at 40 by the last sample, each to two
                // decimals.
                Assert.Equal(0, measured[0].YValues[0], 2);
                Assert.Equal(40, measured[299].YValues[0], 2);
                Assert.Equal("{F1} ms", chart.ChartAreas[0].AxisX.LabelStyle.Format);
                Assert.Equal("{F1} µm", chart.ChartAreas[0].AxisY.LabelStyle.Format);
                Assert.Equal("0", Ui.Device1["ctrlmode"]);
            });
        }

        [Fact]
        public void GetResonanceSpectrum_PlotsTheSpectrumInHz_AndRestoresTheParameters()
        {
            Ui.Run(() =>
            {
                SimulatedController device = Ui.Device1;
                DeviceOutputTabUserControlElement tab = OpenOutputTab(device, out Chart chart);
                GetDataRecorder(tab, chart);
                // These values differ from what the measurement uses, so the checks below can tell
                // whether they came back.
                foreach (string command in new[] { "modsrc,2", "notchon,1", "sr,25", "poslpon,1", "cl,1", "reclen,512", "avmin,-20", "avmax,130" })
                {
                    device.Execute(command);
                }

                Ui.Click(Ui.Field<Button>(tab, "btn_getResonance"));
                // During the measurement reclen reads 600. The wait ends once it is 512 again,
                // that is, once the parameters are restored.
                Assert.Equal("600", device["reclen"]);
                Ui.WaitUntil(() => device["reclen"] == "512");

                DataPointCollection spectrum = chart.Series["Resonance Spectrum"].Points;
                // The first bin lies at 2 * 40000 / 512 / 8 = 19.53125 Hz.
                Assert.Equal(254, spectrum.Count);
                Assert.Equal(2 * 40000.0 / 512 / 8, spectrum[0].XValue);
                double peak = spectrum.OrderByDescending(p => p.YValues[0]).First().XValue;
                // The spectrum's highest point must fall between 350 and 450 Hz.
                Assert.InRange(peak, 350, 450);
                Assert.Empty(chart.Series["Measured Set Points"].Points);
                Assert.Equal("{F1} Hz", chart.ChartAreas[0].AxisX.LabelStyle.Format);
                Assert.Equal("82.5", device["set"]);
                // Each switched parameter keeps the value written before the measurement.
                Assert.Equal(new[] { "2", "1", "25", "1", "1" }, new[] { device["modsrc"], device["notchon"], device["sr"], device["poslpon"], device["cl"] });

                // A device that reports no actuator range: the failure is shown, the parameters restored.
                device.Execute("avmax,");
                Ui.Click(Ui.Field<Button>(tab, "btn_getResonance"));
                Ui.WaitUntil(() => !Ui.Field<ProgressBar>(tab, "prgBar_plotAdvanced").Visible, 10);
                Assert.Single(Ui.Messages);
                Assert.Equal(new[] { "2", "1", "25", "1", "1", "512" }, new[] { device["modsrc"], device["notchon"], device["sr"], device["poslpon"], device["cl"], device["reclen"] });
                // avmax is written back so Device1 reports a range again.
                device.Execute("avmax,130");
            });
        }

        [Fact]
        public void Exports_WriteTheGraphInEachFormatAndTheSetPoints_OrSayThereIsNothing()
        {
            Ui.Run(() =>
            {
                DeviceOutputTabUserControlElement tab = OpenOutputTab(Ui.Device1, out Chart chart);
                Ui.Click(Ui.Field<Button>(tab, "btn_export_pdf"));
                Ui.Click(Ui.Field<Button>(tab, "btn_extractSetPoints"));
                Assert.Equal(new[] { NothingToExport, NothingToExport }, Ui.Messages);

                GetDataRecorder(tab, chart);
                string[] files = { "graph.jpg", "graph.bmp", "graph.png" };
                for (int format = 1; format <= 3; format++)
                {
                    // Formats 1, 2 and 3 pair with jpg, bmp and png in the order of files.
                    Ui.AnswerFileDialog(Path.GetFullPath(files[format - 1]), format);
                    Ui.Click(Ui.Field<Button>(tab, "btn_export_pdf"));
                }
                // Each file starts with its format's signature: JPEG FF D8, BMP "BM" and PNG 89
                // "PNG".
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(files[0]).Take(2));
                Assert.Equal(new byte[] { (byte)'B', (byte)'M' }, File.ReadAllBytes(files[1]).Take(2));
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(files[2]).Take(4));

                Ui.AnswerFileDialog(Path.GetFullPath("setpoints.txt"));
                Ui.Click(Ui.Field<Button>(tab, "btn_extractSetPoints"));
                string text = File.ReadAllText("setpoints.txt");
                Assert.StartsWith("Y axis measured position points     [", text);
                // Time points step by the 0.2 ms sample spacing, and every desired point is the
                // step's 40.
                Assert.Contains("X axis measured time points     [0,0.2,0.4,", text);
                Assert.Contains("Y axis desired position points     [40,40,40,", text);
                // There are still two messages, so none of the exports after recording added one.
                Assert.Equal(2, Ui.Messages.Count);
            });
        }

        [Fact]
        public void MouseWheel_ZoomsInAroundTheCursor_AndOutToTheWholeRange()
        {
            Ui.Run(() =>
            {
                DeviceOutputTabUserControlElement tab = OpenOutputTab(Ui.Device1, out Chart chart);
                GetDataRecorder(tab, chart);
                Axis x = chart.ChartAreas[0].AxisX, y = chart.ChartAreas[0].AxisY;
                double xSpan = x.ScaleView.ViewMaximum - x.ScaleView.ViewMinimum, ySpan = y.ScaleView.ViewMaximum - y.ScaleView.ViewMinimum;
                // These are the values under pixel (300, 200) before zooming, and the zoomed view
                // must centre on them.
                double xAtCursor = x.PixelPositionToValue(300), yAtCursor = y.PixelPositionToValue(200);

                // Delta 120 halves each axis view around the cursor value. For example, a 60-wide
                // x view becomes cursor - 15 to cursor + 15.
                Ui.Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 200, 120));

                Assert.Equal(xAtCursor - xSpan / 4, x.ScaleView.ViewMinimum, 6);
                Assert.Equal(xAtCursor + xSpan / 4, x.ScaleView.ViewMaximum, 6);
                Assert.Equal(yAtCursor - ySpan / 4, y.ScaleView.ViewMinimum, 6);
                Assert.Equal(yAtCursor + ySpan / 4, y.ScaleView.ViewMaximum, 6);
                // Zoomed in, the y labels use three decimals with no space before µm.
                Assert.Equal("{F3}µm", y.LabelStyle.Format);

                // Delta -120 zooms out to the whole range: the original x span starting at 0, and
                // the one-decimal y labels.
                Ui.Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 200, -120));

                Assert.Equal(xSpan, x.ScaleView.ViewMaximum - x.ScaleView.ViewMinimum, 6);
                Assert.Equal(0, x.ScaleView.ViewMinimum);
                Assert.Equal("{F1} µm", y.LabelStyle.Format);
            });
        }

        private static DeviceOutputTabUserControlElement OpenOutputTab(SimulatedController device, out Chart chart)
        {
            Ui.SaveSelected(device);
            DeviceOutputTabUserControlElement tab = Ui.ShowTab<DeviceOutputTabUserControlElement>(Ui.Start(), "tabPage_deviceOutput");
            chart = Ui.Field<Chart>(tab, "chart_Advanced");
            return tab;
        }

        /// <summary>Records a step from 0 to 40 (300 samples, 0.2 ms apart) and plots it.</summary>
        private static void GetDataRecorder(DeviceOutputTabUserControlElement tab, Chart chart)
        {
            // set 0 and the 600 ms wait let the position settle at 0 first, so the recorded step
            // starts from 0.
            Ui.Device1.Execute("set,0");
            Thread.Sleep(600);
            // recstr 4 gives the 0.2 ms spacing and reclen 300 the count. Recorder channel 0 takes
            // source 1 and channel 1 source 0, and set 40 is the step.
            foreach (string command in new[] { "recstr,4", "reclen,300", "recsrc,0,1", "recsrc,1,0", "set,40" })
            {
                Ui.Device1.Execute(command);
            }
            Ui.Click(Ui.Field<Button>(tab, "btn_dataRecorder"));
            // The desired series filling marks the plot as done; the exports and zoom need its
            // points.
            Ui.WaitUntil(() => chart.Series["Desired Set Points"].Points.Count > 0);
        }
    }
}
