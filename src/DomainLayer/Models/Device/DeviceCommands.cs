/*
 * Keeps a single process-wide list of command keyword strings that any caller can read or modify.
 */
using System.Collections.Generic;

namespace DomainLayer.Models.Device
{
    public static class DeviceCommands
    {
        public static List<string> commands = new List<string>() { "s", "set", "setst", "meas", "cl", "modsrc", "monsrc", "ki", "kp", "kd", "pcf", "pcf_v", "pcf_a" };
    }
}
