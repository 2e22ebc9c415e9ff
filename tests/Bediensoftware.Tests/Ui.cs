using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Bediensoftware;
using Bediensoftware.Models.Device;
using ControllerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bediensoftware.Tests
{
    /// <summary>
    /// Runs the program's windows for a test: the controller stand-in on 127.0.0.22 and
    /// 127.0.0.23 in this process, discovery pointed at it, a fresh working folder for
    /// IPConfig.ini, and a UI thread on which message boxes are recorded and closed and file
    /// dialogs are answered, so that no test waits on a modal window.
    /// </summary>
    internal static class Ui
    {
        public static readonly SimulatedNetwork StandIn;
        public static readonly List<string> Messages = new List<string>();
        private static string answerFileName;
        private static int answerFilterIndex;

        static Ui()
        {
            // As Program.Main does.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            Environment.SetEnvironmentVariable("BEDIENSOFTWARE_SEARCH_ADDRESS", "127.0.0.22");
            StandIn = new SimulatedNetwork(new[] { "127.0.0.22", "127.0.0.23" });
            StandIn.Start();
        }

        public static SimulatedController Device1 => StandIn.Devices[0];
        public static SimulatedController Device2 => StandIn.Devices[1];

        /// <summary>
        /// Runs the body on the UI thread, in a new empty working folder. All bodies share one
        /// thread, as Mono posts every WinForms continuation to the thread that posted first.
        /// </summary>
        public static void Run(Action body)
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bediensoftware-tests", Guid.NewGuid().ToString("N"))).FullName;
            ConnectedDeviceModel.Reset();
            Messages.Clear();
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Dispose();
                    }
                    done.Set();
                });
                Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the UI thread did not finish");
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private static readonly BlockingCollection<Action> Work = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) => AnswerDialogs();
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>Shows the main window as Program.Main does and waits for its Load.</summary>
        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump(200);
            return form;
        }

        /// <summary>Saves the device as the last selected one, as selecting its card does.</summary>
        public static void SaveSelected(SimulatedController device)
        {
            File.WriteAllText("IPConfig.ini", "latest connected IP address: " + device.Address + "\nlatest connected MAC address: 000000000000");
        }

        /// <summary>Shows the page, so that its control loads, and returns that control.</summary>
        public static T ShowTab<T>(Form1 form, string page) where T : Control
        {
            TabPage tabPage = Field<TabPage>(form, page);
            Field<TabControl>(form, "tabControl_main").SelectedTab = tabPage;
            Pump(300);
            return tabPage.Controls.OfType<T>().Single();
        }

        /// <summary>The next file dialog is answered with this file and file type (1-based).</summary>
        public static void AnswerFileDialog(string fileName, int filterIndex = 1)
        {
            answerFileName = fileName;
            answerFilterIndex = filterIndex;
        }

        private static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
                else if (form.GetType().DeclaringType == typeof(CommonDialog) && Field<CommonDialog>(form, "owner") is FileDialog dialog)
                {
                    if (answerFileName == null)
                    {
                        Field<Button>(dialog, "cancelButton").PerformClick();
                        continue;
                    }
                    Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = answerFilterIndex - 1;
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = answerFileName;
                    answerFileName = null;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                }
            }
        }

        /// <summary>Keeps the UI thread's messages flowing for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out; messages: " + String.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Raises the control's event the way the user's action does, e.g. OnClick.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        public static void PressKey(Control control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }
    }
}
