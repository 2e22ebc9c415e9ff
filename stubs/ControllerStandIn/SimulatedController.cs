// Stand-in for one piezo position controller on the network (part of the controller stand-in,
// see SimulatedNetwork.cs). It listens on TCP port 23 of its own address and speaks the text
// protocol the program uses: commands arrive as UTF-16LE text, each ended by CR;
// "name,value[,..]" sets a value, "name" alone reads it and is answered "name,value" CR LF in one
// write; "recoutf,N" reads recorder channel N; an empty line answers the device name followed by
// ">". Every value that is set is kept; set and setst drive a simulated actuator, whose response
// the recorder holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerStandIn
{
    public class SimulatedController
    {
        private readonly object padlock = new object();
        private readonly Dictionary<string, string> values;
        private readonly SimulatedActuator actuator = new SimulatedActuator();
        private readonly TcpListener listener;
        private double[][] recorder;

        public SimulatedController(IPAddress address, string deviceName, string actuatorName)
        {
            Address = address;
            DeviceName = deviceName;
            // A controller's state after power-up; every entry can be set.
            values = new Dictionary<string, string>
            {
                { "desc", actuatorName }, { "acmeasure", "1" }, { "ctrlmode", "0" }, { "cl", "0" }, { "modsrc", "0" },
                { "set", "0" }, { "setst", "0,0" }, { "sr", "20" }, { "setlpon", "0" }, { "setlpf", "2000" },
                { "kp", "0" }, { "ki", "50" }, { "kd", "0" }, { "notchon", "0" }, { "notchb", "100" }, { "notchf", "500" },
                { "poslpon", "0" }, { "poslpf", "1000" }, { "pcf", "0,0,0" }, { "unitcl", "µm" }, { "unitol", "V" },
                { "avmin", "-20" }, { "avmax", "130" }, { "recast", "0" }, { "recstr", "1" }, { "reclen", "512" },
                { "recsrc,0", "1" }, { "recsrc,1", "0" },
            };
            listener = new TcpListener(address, 23);
            // The recorder starts out holding the actuator at rest.
            Step(0, 0);
        }

        public IPAddress Address { get; }
        public string DeviceName { get; }

        /// <summary>The value as the device holds it, e.g. "0.5" for kp or "1,2,3" for pcf.</summary>
        public string this[string name]
        {
            get { lock (padlock) { return values.TryGetValue(name, out string value) ? value : null; } }
        }

        public void Start()
        {
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // the listener failed; this device no longer answers
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                List<byte> pending = new List<byte>();
                byte[] buffer = new byte[4096];
                try
                {
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pending.AddRange(buffer.Take(read));
                        // A command ends with CR, which UTF-16LE sends as the byte pair 0D 00.
                        for (int end = FindCarriageReturn(pending); end >= 0; end = FindCarriageReturn(pending))
                        {
                            string command = Encoding.Unicode.GetString(pending.ToArray(), 0, end);
                            pending.RemoveRange(0, end + 2);
                            string reply = Execute(command);
                            if (reply != null)
                            {
                                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }
                catch (IOException)
                {
                    // the program closed the connection before reading the reply
                }
            }
        }

        private static int FindCarriageReturn(List<byte> bytes)
        {
            for (int i = 0; i + 1 < bytes.Count; i += 2)
            {
                if (bytes[i] == 0x0D && bytes[i + 1] == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Carries out one command; returns the reply, or null for a command that sets.</summary>
        public string Execute(string command)
        {
            command = command.Trim();
            if (command.Length == 0)
            {
                return DeviceName + ">";
            }
            string[] parts = command.Split(',');
            string name = parts[0];
            lock (padlock)
            {
                if (name == "recoutf")
                {
                    int channel = Convert.ToInt32(parts[1], CultureInfo.InvariantCulture);
                    return "recoutf," + channel + "," + String.Join(",", recorder[channel].Select(Format)) + "\r\n";
                }
                if (name == "meas")
                {
                    return "meas," + Format(actuator.Position()) + "\r\n";
                }
                if (parts.Length == 1)
                {
                    return name + "," + (values.TryGetValue(name, out string value) ? value : "") + "\r\n";
                }
                if (name == "recsrc")
                {
                    values["recsrc," + parts[1]] = parts[2];
                    return null;
                }
                values[name] = String.Join(",", parts.Skip(1));
                // set,<target> and setst,<target>,<seconds>; a value that is no number moves nothing.
                if ((name == "set" || name == "setst") && TryParse(parts[1], out double target))
                {
                    Step(target, name == "setst" && parts.Length > 2 && TryParse(parts[2], out double seconds) ? seconds : 0);
                }
                return null;
            }
        }

        /// <summary>
        /// Moves the actuator to a new setpoint, within the given seconds, and records reclen
        /// samples from that moment, one every recstr / 20 ms (the recorder runs at 20 kHz).
        /// Channel N holds the source recsrc,N: 1 the setpoint, any other the position.
        /// </summary>
        private void Step(double target, double seconds)
        {
            actuator.Step(target, seconds);
            int length = Convert.ToInt32(values["reclen"], CultureInfo.InvariantCulture);
            double period = Convert.ToInt32(values["recstr"], CultureInfo.InvariantCulture) / 20000.0;
            double[] setpoints = new double[length], positions = new double[length];
            actuator.Record(period, setpoints, positions);
            recorder = Enumerable.Range(0, 2).Select(channel => values["recsrc," + channel] == "1" ? setpoints : positions).ToArray();
        }

        private static bool TryParse(string text, out double value)
        {
            return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static string Format(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A piezo actuator as a damped second-order system: resonance 400 Hz, damping ratio 0.1,
    /// following a setpoint that jumps (set) or moves linearly within a given time (setst).
    /// </summary>
    public class SimulatedActuator
    {
        private const double Omega = 2 * Math.PI * 400, Damping = 0.1, TimeStep = 5e-6;
        private readonly System.Diagnostics.Stopwatch sinceStep = System.Diagnostics.Stopwatch.StartNew();
        private double startPosition, startVelocity, from, to, duration;

        public void Step(double target, double seconds)
        {
            double now = sinceStep.Elapsed.TotalSeconds;
            Simulate(now, out startPosition, out startVelocity);
            from = Setpoint(now);
            to = target;
            duration = seconds;
            sinceStep.Restart();
        }

        public double Position()
        {
            Simulate(sinceStep.Elapsed.TotalSeconds, out double position, out double velocity);
            return position;
        }

        /// <summary>Fills both arrays with one sample per period from the last step on.</summary>
        public void Record(double period, double[] setpoints, double[] positions)
        {
            double x = startPosition, v = startVelocity, t = 0;
            for (int i = 0; i < positions.Length; i++)
            {
                setpoints[i] = Setpoint(i * period);
                positions[i] = x;
                Integrate(ref x, ref v, ref t, (i + 1) * period);
            }
        }

        private double Setpoint(double t)
        {
            return t < duration ? from + (to - from) * t / duration : to;
        }

        private void Simulate(double until, out double x, out double v)
        {
            // Half a second after the setpoint stops moving the oscillation has died away.
            if (until > duration + 0.5)
            {
                x = to;
                v = 0;
                return;
            }
            x = startPosition;
            v = startVelocity;
            double t = 0;
            Integrate(ref x, ref v, ref t, until);
        }

        private void Integrate(ref double x, ref double v, ref double t, double until)
        {
            for (; t < until; t += TimeStep)
            {
                v += (Omega * Omega * (Setpoint(t) - x) - 2 * Damping * Omega * v) * TimeStep;
                x += v * TimeStep;
            }
        }
    }
}
